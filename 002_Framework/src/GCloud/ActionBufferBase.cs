/*
 * Writes an integer action code before every encoded body and reads it back before the body is
 * decoded, through the BeforeEncode and BeforeDecode hooks of ApolloBufferBase.
 */
namespace GCloud
{
    public abstract class ActionBufferBase : ApolloBufferBase
    {
        int action;
        protected ActionBufferBase()
        {
        }

        protected ActionBufferBase(int action)
        {
            this.action = action;
        }

        public int Action
        {
            get { return this.action; }
            protected set { this.action = value; }
        }

        protected override void BeforeEncode(ApolloBufferWriter writer)
        {
            writer.Write(this.Action);
        }

        protected override void BeforeDecode(ApolloBufferReader reader)
        {
            // Reads by ref straight into the field, so a decoded message's Action reflects the
            // received code rather than the constructor value.
            reader.Read(ref this.action);
        }
    }
}
