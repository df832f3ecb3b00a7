using System.Threading.Tasks;
using IZ.Core.Exceptions;

namespace IZ.Core.Data
{
    /// <summary>
    /// A navigation being resolved: <see cref="Optional"/> gives null when there is nothing,
    /// <see cref="Required"/> fails with a <see cref="NotFoundZException"/>.
    /// </summary>
    public class ZResolution<T>
    {
        private readonly TransientObject _owner;
        private readonly string _navigation;
        private readonly Task<T> _task;

        public ZResolution(TransientObject owner, string navigation, Task<T> task)
        {
            _owner = owner;
            _navigation = navigation;
            _task = task;
        }

        public Task<T> Optional() => _task;

        public async Task<T> Required() =>
            await _task ?? throw new NotFoundZException(_owner.Context, $"{_owner.GetType().Name} {_owner.Uuid} has no {_navigation}");
    }
}
