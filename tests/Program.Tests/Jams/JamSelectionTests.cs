/*
 * Checks that the selection built for JamMember keeps id but drops install, and drops installs
 * under user.
 */
using IZ.Core.Api;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Types;
using Xunit;

namespace Program.Tests.Jams
{
    public class JamSelectionTests
    {
        [Fact]
        public void AJamMemberSelectsNoStoredModelTheTypeMapDoesNotDescribe()
        {
            GraphSelection member = GraphSelection.Build(new TuneTypeMap(), typeof(JamMember), null);

            Assert.Null(member.GetField("install"));
            Assert.NotNull(member.GetField("id"));
            // The null-conditional lets the test pass when user is not selected at all.
            Assert.Null(member.GetField("user")?.Selection.GetField("installs"));
        }
    }
}
