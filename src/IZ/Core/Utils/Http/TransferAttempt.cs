namespace IZ.Core.Utils.Http
{
    /// <summary>The outcome of one attempt: a value, or the failure that stopped it.</summary>
    public class TransferAttempt<T>
    {
        private TransferAttempt(T value, TransferFailure failure)
        {
            Value = value;
            Failure = failure;
        }

        public T Value { get; }

        public TransferFailure Failure { get; }

        public bool Succeeded => Failure == null;

        public static TransferAttempt<T> Ok(T value) => new TransferAttempt<T>(value, null);

        public static TransferAttempt<T> Failed(TransferFailure failure) => new TransferAttempt<T>(default, failure);
    }
}
