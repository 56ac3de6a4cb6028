/*
 * Friend item statuses 0 to 2 in listed order, starting at Nor.
 */
namespace FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages
{
    public enum FriendItemStatus
    {
        Nor = 0,
        Del,
        Del_Check,
    }
}
