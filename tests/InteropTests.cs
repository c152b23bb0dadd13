/*
 * Fills a marshal_context's clean-up list with a string marshaler, a handle owner and a plain
 * object, then reads back the wide string the marshaler wrote and disposes the context. The test
 * passes only if Dispose throws on none of the three entries.
 */
using msclr.interop;
using Xunit;

namespace sdkrtv2.Tests
{
    public unsafe class InteropTests
    {
        [Fact]
        public void MarshalContextDisposesEveryEntry()
        {
            char* text;
            marshal_context context = new marshal_context();
            context._clean_up_list.AddLast(new UnicodeStringMarshaler(&text, "wide text"));
            context._clean_up_list.AddLast(new NativeHandleOwner());
            context._clean_up_list.AddLast(new object());

            Assert.Equal("wide text", new string(text));
            context.Dispose();
        }
    }
}
