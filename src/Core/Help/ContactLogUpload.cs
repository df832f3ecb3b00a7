/*
 * Runs an upload callback in the background and waits until it finishes or stalls, then turns the
 * result into a ContactLogOutcome. The upload gets a progress action that resets the stall timer,
 * so the bound limits the time since the last progress rather than the total time.
 */
using System;
using Cysharp.Threading.Tasks;
using IZ.Core.Utils;

namespace Veldetro.Core.Help
{
    public static class ContactLogUpload
    {
        public static readonly TimeSpan Bound = TimeSpan.FromSeconds(120);

        public static async ZTask<ContactLogOutcome> Await(
            Func<Action, ZTask<int>> upload,
            TimeSpan bound,
            Func<TimeSpan> clock = null)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // An injected clock replaces the stopwatch, so callers can drive elapsed time
            // themselves.
            var now = clock ?? (() => watch.Elapsed);
            var progressAt = now();
            var done = false;
            var lines = 0;
            string error = null;

            async ZTask Run()
            {
                try
                {
                    // Each progress call moves progressAt to the current time.
                    lines = await upload(() => progressAt = now());
                }
                catch (Exception failure)
                {
                    error = failure.GetType().Name;
                }
                finally
                {
                    done = true;
                }
            }

            Run().Forget();
            // With a 120 s bound, progress reported at 100 s keeps the wait going until 220 s
            // unless the upload finishes first.
            await ZTask.WaitUntil(() => done || now() - progressAt >= bound);

            if (!done)
            {
                return new ContactLogOutcome(0, "timeout");
            }
            if (error != null)
            {
                return new ContactLogOutcome(0, error);
            }
            // A successful upload that stored zero lines still reports "nothing-stored".
            return new ContactLogOutcome(lines, lines > 0 ? null : "nothing-stored");
        }
    }
}
