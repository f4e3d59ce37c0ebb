/*
 * Declares an empty internal class Define with no members.
 */
using System.Security.Cryptography;

namespace ConsoleApp
{
    internal class Define
    {
    }
}
