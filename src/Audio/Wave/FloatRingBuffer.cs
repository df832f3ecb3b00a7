using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Audio.Wave
{
    /// <summary>
    /// Single producer (write) / single consumer (read) float ring buffer.
    /// Indices are absolute and monotonic; storage is masked into a power-of-two buffer.
    /// </summary>
    public sealed class FloatRingBuffer
    {
        /// <summary>
        /// Length is a power of two, so an absolute index maps to a slot with index &amp; _mask
        /// instead of a modulo.
        /// </summary>
        private readonly float[] _buffer;
        private readonly int _mask;

        // Published with Volatile writes, observed with Volatile reads.
        private int _write = 0;
        /// <summary>
        /// Only Read advances _read and only Write advances _write; with one thread on each side
        /// neither needs a lock.
        /// </summary>
        private int _read = 0;

        public int Capacity => _buffer.Length;

        public FloatRingBuffer(int capacityPowerOfTwo)
        {
            // Zero, negatives and non-powers such as 6 are rejected because masking needs every
            // low bit set in _mask.
            if (capacityPowerOfTwo <= 0 || (capacityPowerOfTwo & (capacityPowerOfTwo - 1)) != 0)
                throw new ArgumentException("Capacity must be a power of two.", nameof(capacityPowerOfTwo));

            _buffer = new float[capacityPowerOfTwo];
            _mask = capacityPowerOfTwo - 1;
        }


        /// <summary>
        /// Copies `count` floats from unmanaged memory.
        /// Returns the number of floats actually written (may be less than `count` if space is limited).
        /// </summary>
        public int Write(IntPtr source, int count)
        {
            if (count < 0) throw new ArgumentOutOfRangeException(nameof(count));
            if (count == 0) return 0;
            if (source == IntPtr.Zero) throw new ArgumentNullException(nameof(source));

            // Input that does not fit is dropped, not queued; the caller sees the shortfall in the
            // return value.
            int toWrite = Math.Min(count, AvailableToWrite);
            if (toWrite <= 0) return 0;

            int write = _write;

            // Splits the copy at the end of storage. With capacity 8, write slot 6 and 5 floats, 2
            // go to slots 6-7 and 3 wrap to slots 0-2.
            int first = Math.Min(toWrite, Capacity - (write & _mask));
            Marshal.Copy(source, _buffer, write & _mask, first);

            int second = toWrite - first;
            if (second > 0)
            {
                // The source pointer moves by bytes, so the float count is scaled by sizeof(float)
                // and checked for overflow.
                Marshal.Copy(
                    IntPtr.Add(source, checked(first * sizeof(float))),
                    _buffer,
                    0,
                    second
                );
            }

            // Published only after both copies, so the reader never sees slots counted that are
            // not yet filled.
            Volatile.Write(ref _write, write + toWrite);
            return toWrite;
        }

        public int AvailableToRead
        {
            get
            {
                int write = Volatile.Read(ref _write);
                int read = Volatile.Read(ref _read);
                // Subtraction of absolute indices stays correct across int wraparound because it
                // is done in unchecked two's-complement arithmetic.
                return write - read;
            }
        }

        public int AvailableToWrite => Capacity - AvailableToRead;

        /// <summary>Writes up to src.Length floats. Returns number actually written (may be less than src.Length).</summary>
        public int Write(ReadOnlySpan<float> src)
        {
            int toWrite = Math.Min(src.Length, AvailableToWrite);
            if (toWrite <= 0) return 0;

            int write = _write;
            int start = write & _mask;
            int first = Math.Min(toWrite, Capacity - start);

            src.Slice(0, first).CopyTo(_buffer.AsSpan(start, first));
            int second = toWrite - first;
            if (second > 0)
                src.Slice(first, second).CopyTo(_buffer.AsSpan(0, second));

            Volatile.Write(ref _write, write + toWrite);
            return toWrite;
        }

        /// <summary>Reads up to dst.Length floats. Returns number actually read.</summary>
        public int Read(Span<float> dst)
        {
            // Reads at most what is buffered; an empty buffer returns 0 and leaves dst untouched.
            int toRead = Math.Min(dst.Length, AvailableToRead);
            if (toRead <= 0) return 0;

            int read = _read;
            int start = read & _mask;
            int first = Math.Min(toRead, Capacity - start);

            _buffer.AsSpan(start, first).CopyTo(dst.Slice(0, first));
            int second = toRead - first;
            if (second > 0)
                _buffer.AsSpan(0, second).CopyTo(dst.Slice(first, second));

            // Advancing _read after the copy keeps the writer from reusing slots still being
            // copied out.
            Volatile.Write(ref _read, read + toRead);
            return toRead;
        }
    }
}
