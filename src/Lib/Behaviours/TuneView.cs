/*
 * Abstract UI behaviour that adds nothing to TuneUiBehaviour.
 */
namespace Lib.Behaviours
{
    public abstract class TuneView : TuneUiBehaviour
    {
        protected TuneView() : base() {}
    }
}
