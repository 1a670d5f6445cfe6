namespace QuaviNia.XTime.Common.Helper.IdHelp
{
    /// <summary>
    /// Makes unique, increasing 64-bit ids: milliseconds since 2020-01-01, a worker number and a
    /// sequence within the millisecond.
    /// </summary>
    public class IdWorkHelper
    {
        private const int WorkerIdBits = 10;
        private const int SequenceBits = 12;
        private const long SequenceMask = (1L << SequenceBits) - 1;
        private static readonly DateTime Epoch = new(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly IdWorkHelper Instance = new(1);

        private readonly long _workerId;
        private readonly object _lock = new();
        private long _lastTimestamp = -1;
        private long _sequence;

        private IdWorkHelper(long workerId)
        {
            _workerId = workerId;
        }

        /// <summary>
        /// The worker of this process; ids from it never repeat.
        /// </summary>
        public static IdWorkHelper Create()
        {
            return Instance;
        }

        public long NextId()
        {
            lock (_lock)
            {
                var timestamp = CurrentTimestamp();
                if (timestamp < _lastTimestamp)
                {
                    timestamp = _lastTimestamp;
                }
                if (timestamp == _lastTimestamp)
                {
                    _sequence = (_sequence + 1) & SequenceMask;
                    if (_sequence == 0)
                    {
                        while (timestamp <= _lastTimestamp)
                        {
                            timestamp = CurrentTimestamp();
                        }
                    }
                }
                else
                {
                    _sequence = 0;
                }
                _lastTimestamp = timestamp;
                return (timestamp << (WorkerIdBits + SequenceBits)) | (_workerId << SequenceBits) | _sequence;
            }
        }

        /// <summary>
        /// A business number: the date of today followed by the id.
        /// </summary>
        public static string CreateBusinessNo(string id)
        {
            return DateTime.Now.ToString("yyyyMMdd") + id;
        }

        private static long CurrentTimestamp()
        {
            return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
        }
    }
}
