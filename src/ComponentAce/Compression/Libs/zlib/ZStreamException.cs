/*
 * Defines an IOException subtype for zlib stream errors, with an optional message.
 */
namespace ComponentAce.Compression.Libs.zlib {
    using System.IO;

    public class ZStreamException : IOException {
        public ZStreamException() {
        }

        public ZStreamException(string s) : base(s) {
        }
    }
}
