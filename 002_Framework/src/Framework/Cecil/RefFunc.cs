/*
 * Holds an IMethod together with the object to use as its this-instance.
 */
namespace Framework.Cecil
{
    public class RefFunc
    {
        public IMethod Method;
        public object ThisObject;
    }
}
