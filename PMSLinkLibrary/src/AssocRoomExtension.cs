/*
 * Both conversions return their argument unchanged, so each room number equals its extension
 * number.
 */
namespace PMSLinkLibrary
{
  class AssocRoomExtension
  {
    public static string GetRoomNumber(string Extension)
    {
      return Extension;
    }
    public static string GetExtensionNumber(string Room)
    {
      return Room;
    }
  }

}
