/*
 * One-letter codes marking a result as answered or unanswered.
 */
namespace PMSLinkLibrary.GarlaVelFieldTypes
{
  public class CallResult
  {
    public struct ResultCode
    {
      public const string Answered = "A";
      public const string Unanswered = "U";
    }
  }
}
