/*
 * Declares an empty internal class with no members or behaviour.
 */
namespace Gioco_Priberia
{
    class SpareHelper
    {
    }
}
