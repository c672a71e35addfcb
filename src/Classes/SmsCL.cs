/*
 * Declares the class SmsCL, which has no fields, properties or methods.
 */
namespace EvdaDex.Classes
{
    public class SmsCL
    {
    }
}
