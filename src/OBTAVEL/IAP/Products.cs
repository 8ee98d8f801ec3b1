/*
 * Store product list; an unset Products value defaults to Empty.
 */
namespace OBTAVEL.IAP
{
    public enum Products
    {
        Empty,

        SKU_ADMOB
    };
}
