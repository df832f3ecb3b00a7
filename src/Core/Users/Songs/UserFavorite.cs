/*
 * Maps a row of the UserFavorites table that ties a user to one song and one score; both keys are
 * foreign keys of at most 128 characters, with a creation time and an optional update time.
 */
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Veldetro.Core.Auth;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Users.Songs;

[Table("UserFavorites")]
public class UserFavorite : UserModelId, ITimeStampData
{
    [MaxLength(128)]
    [ForeignKey(nameof(Song))]
    public string SongId { get; set; }

    public Song Song { get; set; }

    [MaxLength(128)]
    [ForeignKey(nameof(Score))]
    public string ScoreId { get; set; }

    public Score Score { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime? UpdatedAt { get; set; }
}
