/*
 * Maps one join row between a set list and a score; ListOrder holds the score's position within
 * that list.
 */
using IZ.Core.Data;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Users.Songs;

[Table("UserSetListScores")]
public class UserSetListScore : DataObject
{
    [MaxLength(128)]
    [ForeignKey(nameof(Score))]
    public string ScoresId { get; set; }

    public Score Score { get; set; }

    [MaxLength(128)]
    [ForeignKey(nameof(SetList))]
    public string SetListsId { get; set; }

    public UserSetList SetList { get; set; }

    public int ListOrder { get; set; }
}
