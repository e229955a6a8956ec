/*
 * Keeps every string used by the native-library loader in one byte array, which is restored once
 * in the static constructor and then sliced on demand. Each getter owns one slot of StringCache
 * and a fixed offset and length into EncodedData. Its first call decodes those bytes as UTF-8
 * through LoadString and stores the result, and later calls return the cached string. The runtime
 * runs the static constructor before any getter, so the array is always restored before it is
 * read. Offsets ascend, and each entry starts where the previous one ends.
 */
using System.Runtime.InteropServices;
using System.Text;

#pragma warning disable CS0649
#pragma warning disable CS8618

namespace StringResources;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
class StringTable
{
    /// <summary>
    /// Restored in place by the static constructor rather than copied, so the XOR pass must run
    /// exactly once.
    /// </summary>
    internal static byte[] EncodedData;
    /// <summary>
    /// One slot for each getter, holding null until that getter first loads its string.
    /// </summary>
    internal static string?[] StringCache;

    // Get string from data.
    static string LoadString(int index, int offset, int length)
    {
        // offset and length count bytes, not characters, so each getter's numbers index directly
        // into EncodedData.
        var value = Encoding.UTF8.GetString(EncodedData, offset, length);
        // Two threads can both find a slot null and both decode it. They read the same bytes, so
        // whichever write lands last stores a string with the same content.
        StringCache[index] = value;
        return value;
    }
    public static string GetFileUriPrefix()
    {
        // On the first call slot 0 is null, so bytes 0 to 6 are decoded and kept; later calls
        // return the cached string.
        return StringCache[0] ?? LoadString(0, 0, 7);
    }
    public static string GetWindowsBasePath()
    {
        return StringCache[1] ?? LoadString(1, 7, 3);
    }
    public static string GetMacOSBasePath()
    {
        return StringCache[2] ?? LoadString(2, 10, 3);
    }
    public static string GetLinuxBasePath()
    {
        return StringCache[3] ?? LoadString(3, 13, 5);
    }
    public static string GetArm64Suffix()
    {
        return StringCache[4] ?? LoadString(4, 18, 6);
    }
    public static string GetX64Suffix()
    {
        return StringCache[5] ?? LoadString(5, 24, 4);
    }
    public static string GetX86Suffix()
    {
        return StringCache[6] ?? LoadString(6, 28, 4);
    }
    public static string GetEmptyString()
    {
        // A length of 0 reads no bytes, which is why this entry and the next one share offset 32.
        return StringCache[7] ?? LoadString(7, 32, 0);
    }
    public static string GetNativeDirectoryName()
    {
        // Starts at 32 because the previous entry is zero-length, and ends at 40, where
        // GetLibraryFileName begins.
        return StringCache[8] ?? LoadString(8, 32, 8);
    }
    public static string GetLibraryFileName()
    {
        return StringCache[9] ?? LoadString(9, 40, 6);
    }
    public static string GetNoDirectoryMessage()
    {
        // Longer entries advance the offset in one step: this one covers bytes 46 to 94, so the
        // next entry starts at 95.
        return StringCache[10] ?? LoadString(10, 46, 49);
    }
    public static string GetWindowsLibraryName()
    {
        return StringCache[11] ?? LoadString(11, 95, 13);
    }
    public static string GetMacOSLibraryName()
    {
        return StringCache[12] ?? LoadString(12, 108, 18);
    }
    public static string GetLinuxLibraryName()
    {
        return StringCache[13] ?? LoadString(13, 126, 15);
    }
    public static string GetLoadErrorMessage()
    {
        // The value is used as a logging message template with the file path as its argument.
        return StringCache[14] ?? LoadString(14, 141, 38);
    }
    public static string GetNotFoundMessage()
    {
        return StringCache[15] ?? LoadString(15, 179, 25);
    }
    public static string GetHashMismatchMessage()
    {
        // The same value is also passed to FailFast when an export lookup fails.
        return StringCache[16] ?? LoadString(16, 204, 25);
    }
    public static string GetLoadFailedMessage()
    {
        return StringCache[17] ?? LoadString(17, 229, 30);
    }
    public static string GetFirstExportName()
    {
        return StringCache[18] ?? LoadString(18, 259, 18);
    }
    public static string GetSecondExportName()
    {
        return StringCache[19] ?? LoadString(19, 277, 18);
    }
    public static string GetThirdExportName()
    {
        return StringCache[20] ?? LoadString(20, 295, 16);
    }
    public static string GetFourthExportName()
    {
        return StringCache[21] ?? LoadString(21, 311, 9);
    }
    public static string GetWindowsHashKey()
    {
        return StringCache[22] ?? LoadString(22, 320, 11);
    }
    public static string GetWindowsHashValue()
    {
        // Each of the stored hash values spans 64 bytes. They are compared by exact equality with
        // lowercase hex, so the restored text must match that form exactly.
        return StringCache[23] ?? LoadString(23, 331, 64);
    }
    public static string GetMacOSHashKey()
    {
        return StringCache[24] ?? LoadString(24, 395, 9);
    }
    public static string GetMacOSHashValue()
    {
        return StringCache[25] ?? LoadString(25, 404, 64);
    }
    public static string GetUnsupportedHashKey()
    {
        return StringCache[26] ?? LoadString(26, 468, 9);
    }
    public static string GetUnsupportedHashKeyAlt()
    {
        return StringCache[27] ?? LoadString(27, 477, 7);
    }
    public static string GetArm64HashKey()
    {
        return StringCache[28] ?? LoadString(28, 484, 9);
    }
    public static string GetArm64HashValue()
    {
        return StringCache[29] ?? LoadString(29, 493, 64);
    }
    public static string GetX64HashKey()
    {
        return StringCache[30] ?? LoadString(30, 557, 7);
    }
    public static string GetX64HashValue()
    {
        return StringCache[31] ?? LoadString(31, 564, 64);
    }
    public static string GetX86HashKey()
    {
        return StringCache[32] ?? LoadString(32, 628, 7);
    }
    public static string GetX86HashValue()
    {
        // The last entry ends at 635 + 64 = 699, so EncodedData must hold at least 699 bytes or
        // LoadString throws.
        return StringCache[33] ?? LoadString(33, 635, 64);
    }
    static StringTable()
    {
        // Sized to 34 to cover slots 0 to 33, which are used by the getters.
        StringCache = new string?[34];
        EncodedData = new byte[]{204, 194, 196, 204, 148, 128, 131, 218, 203, 205, 207, 210, 222, 203, 205, 203, 207, 195, 149, 216, 204, 210, 138, 137, 159, 203, 134, 133, 155, 207, 140, 131, 248, 254, 230, 253, 231, 226, 233, 254, 236, 226, 244, 232, 240, 226, 209, 235, 251, 249, 244, 252, 190, 235, 243, 189, 254, 252, 243, 240, 226, 242, 180, 241, 131, 153, 141, 138, 154, 128, 158, 148, 194, 128, 143, 143, 146, 134, 141, 139, 137, 219, 140, 145, 155, 223, 157, 142, 129, 150, 157, 147, 154, 142, 218, 180, 185, 187, 128, 172, 162, 191, 169, 191, 236, 167, 172, 173, 170, 174, 166, 132, 169, 171, 144, 188, 178, 175, 185, 175, 252, 183, 169, 189, 191, 181, 184, 188, 72, 106, 91, 89, 102, 74, 64, 93, 71, 81, 14, 82, 73, 97, 69, 76, 86, 94, 92, 25, 74, 80, 28, 94, 83, 95, 83, 68, 90, 86, 64, 80, 42, 104, 96, 108, 109, 100, 127, 120, 111, 35, 111, 103, 38, 124, 116, 100, 110, 115, 101, 87, 127, 107, 117, 107, 119, 51, 124, 120, 116, 101, 117, 103, 19, 75, 6, 6, 26, 79, 10, 2, 23, 13, 4, 79, 47, 9, 7, 10, 8, 9, 29, 26, 10, 95, 18, 28, 6, 26, 6, 20, 86, 27, 29, 23, 56, 42, 58, 48, 96, 26, 34, 44, 32, 47, 37, 97, 50, 40, 100, 41, 53, 58, 60, 121, 48, 62, 40, 52, 36, 54, 112, 61, 63, 53, 38, 52, 216, 210, 134, 235, 203, 200, 197, 195, 241, 192, 210, 200, 214, 211, 231, 202, 212, 207, 221, 193, 202, 252, 212, 216, 209, 216, 227, 210, 196, 222, 196, 193, 201, 228, 230, 253, 235, 247, 248, 200, 236, 231, 211, 226, 244, 238, 244, 241, 217, 244, 246, 237, 251, 231, 232, 213, 243, 224, 248, 194, 226, 246, 224, 240, 134, 130, 134, 156, 150, 194, 141, 159, 143, 213, 212, 130, 222, 223, 212, 220, 156, 154, 207, 155, 203, 200, 153, 153, 194, 197, 192, 195, 149, 207, 195, 195, 253, 169, 254, 253, 247, 255, 249, 174, 240, 250, 166, 248, 240, 247, 241, 164, 233, 238, 237, 188, 232, 231, 185, 236, 230, 176, 231, 229, 180, 228, 183, 226, 72, 73, 31, 76, 22, 75, 21, 30, 19, 66, 24, 77, 79, 73, 81, 93, 23, 67, 14, 13, 6, 89, 11, 5, 0, 87, 86, 7, 84, 15, 4, 1, 105, 109, 109, 62, 61, 54, 60, 56, 48, 58, 52, 99, 101, 53, 52, 102, 43, 44, 45, 40, 42, 122, 120, 121, 115, 33, 35, 112, 34, 38, 44, 33, 8, 89, 9, 12, 13, 94, 10, 92, 87, 91, 80, 5, 2, 5, 87, 87, 78, 29, 77, 65, 17, 12, 4, 80, 19, 1, 29, 71, 66, 24, 7, 13, 103, 51, 126, 125, 57, 38, 34, 96, 35, 49, 45, 119, 114, 126, 117, 33, 106, 108, 109, 104, 63, 102, 106, 109, 103, 98, 102, 104, 111, 99, 55, 101, 203, 206, 206, 200, 200, 204, 156, 204, 155, 193, 147, 195, 194, 197, 149, 150, 142, 137, 222, 129, 218, 217, 141, 140, 133, 131, 130, 208, 130, 134, 132, 133, 187, 187, 233, 185, 232, 233, 239, 236, 227, 229, 183, 177, 224, 240, 237, 235, 183, 227, 174, 173, 170, 169, 164, 174, 164, 161, 162, 247, 247, 161, 161, 243, 139, 210, 223, 221, 223, 220, 137, 220, 209, 213, 134, 130, 210, 211, 211, 211, 200, 195, 153, 207, 207, 199, 206, 206, 196, 150, 196, 146, 149, 193, 194, 147, 248, 251, 169, 241, 254, 248, 254, 172, 163, 244, 240, 240, 246, 246, 166, 160, 187, 239, 233, 233, 169, 182, 178, 240, 170, 235, 230, 181, 181, 178, 229, 227, 19, 78, 76, 79, 23, 28, 30, 75, 19, 19, 66, 71, 16, 70, 65, 70, 15, 89, 14, 90, 14, 14, 14, 13, 11, 85, 0, 7, 2, 1, 0, 0, 57, 59, 108, 61, 62, 62, 61, 61, 97, 101, 48, 103, 48, 99, 49, 50, 41, 44, 33, 32, 41, 44, 36, 37, 34, 42, 118};
        // Each byte is XORed with its own index and with 0xAA, so the key depends on position.
        // Inserting or removing a byte changes the key for every byte after it, and every later
        // offset would need updating.
        for (var i = 0; i < EncodedData.Length; ++i)
            EncodedData[i] = (byte)(EncodedData[i] ^ i ^ 0xAA);
    }
}

#pragma warning restore CS0649
#pragma warning restore CS8618
