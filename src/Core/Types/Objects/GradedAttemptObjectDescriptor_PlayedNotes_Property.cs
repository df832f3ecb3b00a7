/*
 * Exposes GradedAttempt.PlayedNotes, a List<PlayedNote>, for reading only. The descriptor passes
 * null to the base and is ignored for input and output.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Recording;

namespace Veldetro.Core.Types.Objects;

public class GradedAttemptObjectDescriptor_PlayedNotes_Property : ZPropertyDescriptor
{
    public GradedAttemptObjectDescriptor_PlayedNotes_Property(IZTypeMap typeMap) : base(typeMap, "PlayedNotes", "playedNotes", typeof(List<PlayedNote>), null, new HashSet<string>(), null, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
    }

    public override object GetValue(object o)
    {
        // Targets other than a GradedAttempt, null included, end in NullReferenceException before
        // the list is read.
        var graded = o as GradedAttempt ?? throw new System.NullReferenceException(string.Format("{0} is not a GradedAttempt", o.GetType()));
        return graded.PlayedNotes;
    }
}
