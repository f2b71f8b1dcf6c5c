namespace GeneralDataLibrary
{
    // Named by the `using GeneralDataLibrary;` lines of Database/*.cs; what they call
    // (GeneralLibrary.GetMd5) is GarreLor.GeneralLibrary, so the namespace holds nothing.
}
