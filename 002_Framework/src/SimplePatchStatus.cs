/// <summary>
/// Simple patch progress states: none, downloading and writing to disk.
/// </summary>
enum SimplePatchStatus
{
	None,
	Downloading,
	WriteToDisk		
}
