/*
 * Finds, verifies and loads a native helper library in the background, then resolves four exported
 * entry points into static fields. Prepare queues PrepareInternal on the thread pool, and
 * PrepareInternal checks isPrepared both before and after taking loggerLock, so only one run does
 * the work. It builds candidate directories from the calling assembly's location and picks the
 * expected SHA-256 value for the OS and architecture from hashValueMapping. It then hashes the
 * first library file it can read. The process is stopped with Environment.FailFast when no file is
 * found, the hash differs, loading fails or an export is missing.
 */
using CybeLor;
using CybeLor.Collections;
using Microsoft.Extensions.Logging;
using StringResources;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;

namespace CybeLor.AppSuite;

static class AspHelper
{
    // Static fields.
    static nint addressOfFirstExport;
    /// <summary>
    /// Together with addressOfFirstExport, these are written by TryGetExport in PrepareInternal and
    /// stay zero until the first successful run.
    /// </summary>
    static nint addressOfSecondExport;
    static nint addressOfThirdExport;
    static nint addressOfFourthExport;
    /// <summary>
    /// Keys are matched against the platform suffix built in PrepareInternal. Two keys map to
    /// GetEmptyString(), and for those PrepareInternal skips hashing and gives hashValue that same
    /// value. A suffix that is not a key leaves expectedHashValue null.
    /// </summary>
    static readonly IDictionary<string, string> hashValueMapping = new Dictionary<string, string>()
    {
        { StringTable.GetWindowsHashKey(), StringTable.GetWindowsHashValue() },
        { StringTable.GetMacOSHashKey(), StringTable.GetMacOSHashValue() },
        { StringTable.GetUnsupportedHashKey(), StringTable.GetEmptyString() },
        { StringTable.GetUnsupportedHashKeyAlt(), StringTable.GetEmptyString() },
        { StringTable.GetArm64HashKey(), StringTable.GetArm64HashValue() },
        { StringTable.GetX64HashKey(), StringTable.GetX64HashValue() },
        { StringTable.GetX86HashKey(), StringTable.GetX86HashValue() },
    };
    /// <summary>
    /// Read without the lock as a fast path in Prepare and PrepareInternal, then rechecked while
    /// the lock is held.
    /// </summary>
    static bool isPrepared;
    /// <summary>
    /// Null when no application exists at type initialization, in which case the LogError call in
    /// PrepareInternal is skipped.
    /// </summary>
    static readonly ILogger? logger = IAppSuiteApplication.CurrentOrNull?.LoggerFactory.CreateLogger(typeof(AspHelper));
    static readonly Lock loggerLock = new();


    /// <summary>
    /// Prepare.
    /// </summary>
    public static void Prepare()
    {
        // Returns at once. Calls made before the first run finishes can queue extra work items,
        // and the isPrepared checks in PrepareInternal turn those into no-ops.
        if (!isPrepared)
            _ = ThreadPool.QueueUserWorkItem(_ => PrepareInternal());
    }


    // Prepare.
    static void PrepareInternal()
    {
        if (isPrepared)
            return;
        using var _ = loggerLock.EnterScope();
        if (isPrepared)
            return;

        // initialize paths of native library
        var codeBase = System.Reflection.Assembly.GetCallingAssembly().GetName().CodeBase;
        List<string> searchingDirPaths = [];
        // The Length > 7 check keeps the Substring calls below in range for a codeBase that starts
        // with the 7-byte GetFileUriPrefix() value.
        if (!string.IsNullOrEmpty(codeBase) && codeBase.StartsWith(StringTable.GetFileUriPrefix()) && codeBase.Length > 7)
        {
            // Windows drops one more leading character than other platforms and turns forward
            // slashes into backslashes before the directory is taken.
            var entryDirPath = CybeLor.Platform.IsWindows ? Path.GetDirectoryName(codeBase.Substring(8).Replace('/', '\\')) : Path.GetDirectoryName(codeBase.Substring(7));
            if (!string.IsNullOrEmpty(entryDirPath))
                searchingDirPaths.Add(entryDirPath);
        }
        string? expectedHashValue;
        // At this point the list holds at most the entry directory, so index 0 below is that
        // directory.
        if (searchingDirPaths.IsNotEmpty())
        {
            // detect platform
            string platformName;
            if (CybeLor.Platform.IsWindows)
                platformName = StringTable.GetWindowsBasePath();
            else if (CybeLor.Platform.IsMacOS)
                platformName = StringTable.GetMacOSBasePath();
            else
                platformName = StringTable.GetLinuxBasePath();
            // For example, on an Arm64 OS the suffix is platformName plus GetArm64Suffix(). Any
            // other architecture gets GetEmptyString(), which is not a key in hashValueMapping.
            var platformSuffix = RuntimeInformation.OSArchitecture switch
            {
                Architecture.Arm64 => platformName + StringTable.GetArm64Suffix(),
                Architecture.X64 => platformName + StringTable.GetX64Suffix(),
                Architecture.X86 => platformName + StringTable.GetX86Suffix(),
                _ => StringTable.GetEmptyString(),
            };
            // The second candidate lies under the entry directory. dependencyName is appended to
            // each candidate in the loop, so the entry directory is tried first.
            searchingDirPaths.Add(Path.Combine(searchingDirPaths[0], StringTable.GetNativeDirectoryName(), platformSuffix, StringTable.GetLibraryFileName()));
            hashValueMapping.TryGetValue(platformSuffix, out expectedHashValue);
        }
        else
        {
            Environment.FailFast(StringTable.GetNoDirectoryMessage());
            expectedHashValue = StringTable.GetEmptyString();
        }

        // check hash of native library
        string dependencyName;
        if (CybeLor.Platform.IsWindows)
            dependencyName = StringTable.GetWindowsLibraryName();
        else if (CybeLor.Platform.IsMacOS)
            dependencyName = StringTable.GetMacOSLibraryName();
        else
            dependencyName = StringTable.GetLinuxLibraryName();
        string? dependencyPath = null;
        string? hashValue = null;
        foreach (var searchingDirPath in searchingDirPaths)
        {
            var dirPath = Path.Combine(searchingDirPath, dependencyName);
            if (Global.RunOrDefault(() => File.Exists(dirPath), false))
            {
                try
                {
                    // A null expectedHashValue also takes this branch, so the file is hashed and
                    // the later comparison with null fails.
                    if (expectedHashValue != StringTable.GetEmptyString())
                    {
                        using var fs = new FileStream(dirPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                        using var sha256 = SHA256.Create();
                        // Convert.ToHexString produces uppercase hex, so the result is lowercased
                        // to match the stored values.
                        hashValue = Convert.ToHexString(sha256.ComputeHash(fs)).ToLowerInvariant();
                    }
                    else
                        hashValue = StringTable.GetEmptyString();
                }
                catch (Exception ex)
                {
                    // A read failure is logged and the next candidate is tried. If no candidate
                    // succeeds, dependencyPath stays null and the not-found check stops the
                    // process.
                    logger?.LogError(ex, StringTable.GetLoadErrorMessage(), dirPath);
                    continue;
                }
                dependencyPath = dirPath;
                break;
            }
        }

        // check
        if (string.IsNullOrEmpty(dependencyPath))
            Environment.FailFast(StringTable.GetNotFoundMessage());
        // Plain string equality: a null expectedHashValue never equals a computed hash.
        if (expectedHashValue != hashValue)
            Environment.FailFast(StringTable.GetHashMismatchMessage());

        // load native library
        if (!NativeLibrary.TryLoad(dependencyPath, out var dependencyHandle))
            Environment.FailFast(StringTable.GetLoadFailedMessage());
        // The || chain stops at the first missing export, so the address fields after it are left
        // unset before FailFast runs.
        if (!NativeLibrary.TryGetExport(dependencyHandle, StringTable.GetFirstExportName(), out addressOfFirstExport)
            || !NativeLibrary.TryGetExport(dependencyHandle, StringTable.GetSecondExportName(), out addressOfSecondExport)
            || !NativeLibrary.TryGetExport(dependencyHandle, StringTable.GetThirdExportName(), out addressOfThirdExport)
            || !NativeLibrary.TryGetExport(dependencyHandle, StringTable.GetFourthExportName(), out addressOfFourthExport))
        {
            Environment.FailFast(StringTable.GetHashMismatchMessage());
        }
        // Set last, so the fast-path checks skip work only after every export address has been
        // stored.
        isPrepared = true;
    }
}
