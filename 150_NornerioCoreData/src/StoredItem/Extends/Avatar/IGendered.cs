/*
 * Lets a stored item expose, as an array, the avatar genders it applies to.
 */
using Nornerio.CoreData.StoredItem.Basic;

namespace Nornerio.CoreData.StoredItem.Extends.Avatar
{
  public interface IGendered
  {
    StoredAvatarGenderType[] ApplicableGender { get; }
  }
}
