// Stand-in for the NetCoreServer library (NetCoreServer.Buffer): a growable byte buffer whose
// data always starts at index 0; bytes are appended at the end and removed from any range.
using System;

namespace NetCoreServer
{
    public class Buffer
    {
        private byte[] _data;
        private long _size;

        public Buffer()
        {
            _data = new byte[0];
        }

        /// <summary>The storage; the first Size bytes hold the data.</summary>
        public byte[] Data => _data;

        /// <summary>Number of bytes held.</summary>
        public long Size => _size;

        /// <summary>Appends size bytes of buffer, starting at offset.</summary>
        public long Append(byte[] buffer, long offset, long size)
        {
            if (_size + size > _data.Length)
            {
                var grown = new byte[Math.Max(_size + size, 2 * _data.Length)];
                Array.Copy(_data, grown, _size);
                _data = grown;
            }
            Array.Copy(buffer, offset, _data, _size, size);
            _size += size;
            return size;
        }

        /// <summary>Removes size bytes starting at offset; the bytes after them move down.</summary>
        public void Remove(long offset, long size)
        {
            if (offset + size > _size)
                throw new ArgumentException("Invalid offset & size!", nameof(offset));
            Array.Copy(_data, offset + size, _data, offset, _size - size - offset);
            _size -= size;
        }
    }
}
