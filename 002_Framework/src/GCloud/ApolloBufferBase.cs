/*
 * Base for messages that are serialized through ApolloBufferWriter and deserialized through
 * ApolloBufferReader. Each Encode and Decode overload runs the BeforeEncode or BeforeDecode hook
 * first and then the subclass's WriteTo or ReadFrom, so a header written by the hook comes before
 * the body. Any exception is caught and turned into a false result instead of being thrown to the
 * caller.
 */
using System;

namespace GCloud
{
    /// <summary>
    /// Encode & Decode
    /// </summary>
    public abstract class ApolloBufferBase
    {

        public abstract void WriteTo(ApolloBufferWriter writer);
        public abstract void ReadFrom(ApolloBufferReader reader);

        /// <summary>
        /// Uses a fresh writer each call. On failure the buffer is null.
        /// </summary>
        public bool Encode(out byte[] buffer)
        {
            try
            {
                ApolloBufferWriter writer = new ApolloBufferWriter();
                this.BeforeEncode(writer);
                this.WriteTo(writer);
                buffer = writer.GetBufferData();
                return true;
            }
            catch (System.Exception)
            {
                buffer = null;
                return false;
            }
        }

        /// <summary>
        /// Writes into the caller's writer, which lets several messages share one buffer. When this
        /// returns false, the writer may already hold partial data from the hook.
        /// </summary>
        public bool Encode(ApolloBufferWriter writer)
        {
            if (writer == null)
            {
                return false;
            }
            try
            {
                this.BeforeEncode(writer);
                this.WriteTo(writer);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Null data returns false without creating a reader.
        /// </summary>
        public bool Decode(byte[] data)
        {
            if (data != null)
            {
                try
                {
                    ApolloBufferReader reader = new ApolloBufferReader(data);
                    this.BeforeDecode(reader);
                    this.ReadFrom(reader);
                    return true;
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Continues from the reader's current position, so several messages can be read in
        /// sequence from one reader.
        /// </summary>
        public bool Decode(ApolloBufferReader reader)
        {
            if (reader != null)
            {
                try
                {
                    this.BeforeDecode(reader);
                    this.ReadFrom(reader);
                    return true;
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// The default hooks do nothing, so subclasses that do not override them encode and decode
        /// only their body.
        /// </summary>
        protected virtual void BeforeEncode(ApolloBufferWriter writer)
        {

        }

        protected virtual void BeforeDecode(ApolloBufferReader reader)
        {

        }
    }
}
