/*
 * Declares an empty Resources class with no members.
 */
namespace TELTATRO.CommonDialogsKit
{
    public class Resources
    {
    }
}
