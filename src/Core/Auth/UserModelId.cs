/*
 * Base models tying a row to its owning TuneUser. UserModelId keeps a separate UserId foreign key,
 * while UserOneToOne makes its own Id the foreign key to the user.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IZ.Core.Auth;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Users;

namespace Veldetro.Core.Auth
{
public abstract class UserModelId : ModelId, IAmOwned<TuneUser>
{
    [MaxLength(255)]
    [ForeignKey(nameof(User))]
    [ApiFormat("Full")]
    [Observable()]
    public string UserId { get; set; }

    public TuneUser User { get; set; }

    [ApiFormat("Full")]
    public virtual System.Threading.Tasks.Task<TuneUser> GetUser()
    {
        return ResolveLocalId<TuneUser>(nameof(User)).Required();
    }
}

public abstract class UserOneToOne : ModelId, IAmOwned<TuneUser>
{
    [MaxLength(128)]
    [ForeignKey(nameof(User))]
    public override string Id { get; set; } 

    public TuneUser User { get; set; }

    /// <summary>
    /// Not mapped, so it adds no column; setting UserId rewrites the row's Id.
    /// </summary>
    [NotMapped]
    public string UserId
    {
        get => Id;
        set => Id = value;
    }

}
}
