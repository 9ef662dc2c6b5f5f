/*
 * Compression levels ZipHelper hands to SharpZipLib's SetLevel (0 stores, 9 packs best).
 */
namespace EvleRen.Common
{
    public enum CompressLevel
    {
        Store = 0,
        Default = 6,
        Best = 9
    }
}
