/*
 * Product identifier strings held as compile-time constants; one contains a dot.
 */
namespace CommunicationLib.Constant
{
    public struct ProductType
    {
        public const string FZS = "FZS";

        public const string FZNET = "FZ.NET";

        public const string MY = "MY";
    }
}
