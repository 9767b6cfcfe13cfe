using System;
using System.IO;

namespace GalviZo
{
    /// <summary>
    /// Provides a Stream implementation for VFSFile objects.
    /// </summary>
    public class VFSStream : Stream
    {
        #region Fields
        /// <summary>
        /// The file owning this stream.
        /// </summary>
        private readonly VFSFile file;

        /// <summary>
        /// A flag indicating whether this is a new file or otherwise.
        /// </summary>
        private readonly bool newFile;

        /// <summary>
        /// A flag indicating whether the stream will notify anyone when closed.
        /// </summary>
        private readonly bool notifyOnClose;

        /// <summary>
        /// The callback to use for reporting progress.
        /// </summary>
        private readonly Action<long> reportProgress;

        /// <summary>
        /// The callback to pass back when updated.
        /// </summary>
        private readonly Action updatedCallback;

        /// <summary>
        /// The write stream.
        /// </summary>
        private readonly Stream wrappedStream;

        /// <summary>
        /// The total number of bytes written.
        /// </summary>
        private long written;

        /// <summary>
        /// Whether this instance has been closed.
        /// </summary>
        private bool closed;
        #endregion

        #region Constructors
        /// <summary>
        /// Instantiates a new instance of the <see cref="VFSStream"/>.
        /// </summary>
        /// 
        /// <param name="aFile">
        /// The file owning this stream.
        /// </param>
        /// 
        /// <param name="aWrapped">
        /// The inner wrapped stream.
        /// </param>
        /// 
        /// <param name="aNew">
        /// Is the file new or existing?
        /// </param>
        /// 
        /// <param name="aNotifyOnClose">
        /// Whether to notify on close.
        /// </param>
        /// 
        /// <param name="aUpdatedCallback">
        /// The updated callback.
        /// </param>
        /// 
        /// <param name="aReportProgress">
        /// The report progress callback.
        /// </param>
        public VFSStream(VFSFile aFile, Stream aWrapped, bool aNew, bool aNotifyOnClose = true, Action aUpdatedCallback = null, Action<long> aReportProgress = null) { }
        #endregion

        #region Properties
        /// <summary>
        /// Whether this stream is readable.
        /// </summary>
        public override bool CanRead { get; }

        /// <summary>
        /// Whether this stream supports seeking.
        /// </summary>
        public override bool CanSeek { get; }

        /// <summary>
        /// Whether this stream supports availability timeouts.
        /// </summary>
        public override bool CanTimeout { get; }

        /// <summary>
        /// Whether this stream is writeable.
        /// </summary>
        public override bool CanWrite { get; }

        /// <summary>
        /// The current length of this stream.
        /// </summary>
        public override long Length { get; }

        /// <summary>
        /// The stream position.
        /// </summary>
        public override long Position { set { } }

        /// <summary>
        /// The current read timeout.
        /// </summary>
        public override int ReadTimeout { set { } }

        /// <summary>
        /// The current write timeout.
        /// </summary>
        public override int WriteTimeout { set { } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Flushes the stream.
        /// </summary>
        public override void Flush() { }

        /// <summary>
        /// Sets the length of this stream.
        /// </summary>
        /// 
        /// <param name="value">
        /// The new length.
        /// </param>
        public override void SetLength(long value) { }

        /// <summary>
        /// Writes data to the stream.
        /// </summary>
        /// 
        /// <param name="buffer">
        /// The data to write.
        /// </param>
        /// 
        /// <param name="offset">
        /// The offset into the buffer to start writing from.
        /// </param>
        /// 
        /// <param name="count">
        /// The number of bytes to write.
        /// </param>
        public override void Write(byte[] buffer, int offset, int count) {}

        /// <summary>
        /// Writes a byte to the stream.
        /// </summary>
        /// 
        /// <param name="value">
        /// The byte to write.
        /// </param>
        public override void WriteByte(byte value) { }

        /// <summary>
        /// Closes this stream.
        /// </summary>
        public override void Close() { }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Disposes this stream.
        /// </summary>
        /// 
        /// <param name="disposing">
        /// Whether or not to dispose.
        /// </param>
        protected override void Dispose(bool disposing) { }
        #endregion

        #region Public Methods
        /// <summary>
        /// Ends writing asynchronously.
        /// </summary>
        public override void EndWrite(IAsyncResult asyncResult) { }
        #endregion
    }
}
