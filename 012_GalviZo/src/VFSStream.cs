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
        public VFSStream(VFSFile aFile, Stream aWrapped, bool aNew, bool aNotifyOnClose = true, Action aUpdatedCallback = null, Action<long> aReportProgress = null)
        {
            file = aFile;
            wrappedStream = aWrapped;
            newFile = aNew;
            notifyOnClose = aNotifyOnClose;
            updatedCallback = aUpdatedCallback;
            reportProgress = aReportProgress;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Whether this stream is readable.
        /// </summary>
        public override bool CanRead { get { return wrappedStream.CanRead; } }

        /// <summary>
        /// Whether this stream supports seeking.
        /// </summary>
        public override bool CanSeek { get { return wrappedStream.CanSeek; } }

        /// <summary>
        /// Whether this stream supports availability timeouts.
        /// </summary>
        public override bool CanTimeout { get { return wrappedStream.CanTimeout; } }

        /// <summary>
        /// Whether this stream is writeable.
        /// </summary>
        public override bool CanWrite { get { return wrappedStream.CanWrite; } }

        /// <summary>
        /// The current length of this stream.
        /// </summary>
        public override long Length { get { return wrappedStream.Length; } }

        /// <summary>
        /// The stream position.
        /// </summary>
        public override long Position { get { return wrappedStream.Position; } set { wrappedStream.Position = value; } }

        /// <summary>
        /// The current read timeout.
        /// </summary>
        public override int ReadTimeout { set { wrappedStream.ReadTimeout = value; } }

        /// <summary>
        /// The current write timeout.
        /// </summary>
        public override int WriteTimeout { set { wrappedStream.WriteTimeout = value; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Flushes the stream.
        /// </summary>
        public override void Flush() { wrappedStream.Flush(); }

        /// <summary>
        /// Sets the length of this stream.
        /// </summary>
        /// 
        /// <param name="value">
        /// The new length.
        /// </param>
        public override void SetLength(long value) { wrappedStream.SetLength(value); }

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
        public override void Write(byte[] buffer, int offset, int count)
        {
            wrappedStream.Write(buffer, offset, count);
            Written(count);
        }

        /// <summary>
        /// Writes a byte to the stream.
        /// </summary>
        /// 
        /// <param name="value">
        /// The byte to write.
        /// </param>
        public override void WriteByte(byte value)
        {
            wrappedStream.WriteByte(value);
            Written(1);
        }

        /// <summary>
        /// Reads from the wrapped stream.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            return wrappedStream.Read(buffer, offset, count);
        }

        /// <summary>
        /// Seeks in the wrapped stream.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            return wrappedStream.Seek(offset, origin);
        }

        /// <summary>
        /// Closes this stream: the file hears of the update first, then, if asked for, its
        /// directory's listeners.
        /// </summary>
        public override void Close()
        {
            if (!closed)
            {
                closed = true;
                wrappedStream.Close();
                if (updatedCallback != null)
                    updatedCallback();
                if (notifyOnClose && file.Parent != null)
                    file.Parent.NotifyChildUpdated(file, newFile);
            }
            base.Close();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Disposes this stream.
        /// </summary>
        /// 
        /// <param name="disposing">
        /// Whether or not to dispose.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !closed)
                Close();
            else
                base.Dispose(disposing);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Ends writing asynchronously.
        /// </summary>
        public override void EndWrite(IAsyncResult asyncResult) { base.EndWrite(asyncResult); }
        #endregion

        /// <summary>
        /// Counts the bytes written and reports the total.
        /// </summary>
        private void Written(int aCount)
        {
            written += aCount;
            if (reportProgress != null)
                reportProgress(written);
        }
    }
}
