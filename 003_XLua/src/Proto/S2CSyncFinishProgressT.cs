/*
 * A data holder pairing a dungeon id with a progress value, both unsigned.
 */
namespace Proto
{

public class S2CSyncFinishProgressT
{
  public uint DungeonId { get; set; }
  public uint Progress { get; set; }
}


}
