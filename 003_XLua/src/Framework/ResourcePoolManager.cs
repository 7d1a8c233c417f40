namespace Framework
{
    public class ResourcePoolManager
    {
    }
}
