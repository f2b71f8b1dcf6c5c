namespace ValleTo.Config
{
    // Named by the 1.1.0 reader's using directive; nothing in it is used.
}
