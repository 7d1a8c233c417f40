/*
 * An action buffer with action code 0 and no body, so encoding writes only the code and decoding
 * reads only the code.
 */
using System;

namespace GCloud
{
    public class Action : ActionBufferBase
    {

        public Action():base(0)
        {
        }
        public override void WriteTo(ApolloBufferWriter writer)
        {
        }
        public override void ReadFrom(ApolloBufferReader reader)
        {
        }
    }
}
