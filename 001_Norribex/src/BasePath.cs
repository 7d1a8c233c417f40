/*
 * Keeps a running common directory prefix: the first path is stored unchanged, and each later path
 * shortens it to the part both share.
 */
namespace Norribex
{
	public class BasePath
	{
		public string Path { get; private set; }
		public override string ToString()
		{
			return Path;
		}
		public void AddPath(string other_path)
		{
			if (other_path == null)
				return;
			if (Path == null)
			{
				Path = other_path;
			}
			else
			{
				// Walks both strings in step, with last_i tracking the last separator seen. On a
				// mismatch it cuts there, without the separator: "a/b/c" with "a/b/d" gives "a/b".
				// With no shared separator the result is empty.
				int i = 0, last_i = 0;
				for ( ; ; )
				{
					if (i == Path.Length)
					{
						if (i < other_path.Length && !other_path[i].IsPathSeperator())
							Path = Path.Substring(0, last_i);
						break;
					}

					if (i == other_path.Length)
					{
						Path = Path.Substring(0, Path[i].IsPathSeperator() ? i : last_i);
						break;
					}
					
					if (other_path[i] != Path[i])
					{
						Path = Path.Substring(0, last_i);
						break;
					}
					
					if (Path[i].IsPathSeperator())
					{
						last_i = i;
					}
					
					++i;
				}
			}
		}
	}
}
