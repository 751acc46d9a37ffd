/*
 * Two-value flag. New is 0, so a default OrderModify reads as New.
 */
namespace Obbetro.Forms
{
    public enum OrderModify
    {
        New,Modify
    }

}
