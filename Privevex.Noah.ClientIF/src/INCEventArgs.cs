/*
 * Exposes only getters, so receivers can read an event but not change it.
 */
namespace Privevex.Noah.ClientIF
{
  public interface INCEventArgs
  {
    NCEventType EventType { get; }
    /// <summary>
    /// Both a single ActionId and an ActionIds array are present.
    /// </summary>
    int ActionId { get; }
    int[] ActionIds { get; }
    int PatientId { get; }
    int SessionId { get; }
    int UpdatedID { get; }
    int ManufacturerID { get; }
    int ModuleId { get; }
    int UserId { get; }
    int RunningModuleHandle { get; }
    string Description { get; }
    /// <summary>
    /// Param1 to Param3 are ints and Param4 is an untyped object.
    /// </summary>
    int Param1 { get; }
    int Param2 { get; }
    int Param3 { get; }
    object Param4 { get; }
    int StatusUpdateID { get; }
    int TransactionID { get; }
    int TransactionItemID { get; }
  }
}
