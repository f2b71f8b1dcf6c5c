namespace ValleTo.Defines
{
    // Named by the 1.1.2 reader's using alias; nothing in it is used.
}
