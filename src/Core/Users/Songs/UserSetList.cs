/*
 * Maps a named set list owned by a user, with a shuffle setting and timestamps. Its scores are
 * linked many-to-many through UserSetListScore join rows.
 */
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Veldetro.Core.Auth;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Users.Songs;

[Table("UserSetLists")]
public class UserSetList : ModelId, IAmOwned<TuneUser>, ITimeStampData
{
    [MaxLength(255)]
    [ForeignKey(nameof(User))]
    public string UserId { get; set; }

    public TuneUser User { get; set; }

    [MaxLength(255)]
    public string Name { get; set; }

    /// <summary>
    /// Any value other than zero turns shuffling on, and zero keeps the listed order.
    /// </summary>
    [ApiDocs(@"Nonzero indicates the scores should be played in a random order")]
    public int Shuffle { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime? UpdatedAt { get; set; }

    /// <summary>
    /// The attribute names UserSetListScore as the join type and Score.SetLists as the inverse
    /// collection, and it makes deletes cascade.
    /// </summary>
    [ApiParent(nameof(Score.SetLists), typeof(UserSetListScore), ApiDeleteBehavior.Cascade)]
    public List<Score> Scores { get; set; } = [];
}
