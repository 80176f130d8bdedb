/*
 * Serializable record pairing a target computer with an action and a status-clearing kind.
 */
using System;
namespace Caltetix.Dpm.Model
{
  [Serializable]
  public class ActionItem
  {
    public ComputerIdentifier Target { get; set; }
    public ClearsStastusKind ClearStatus { get; set; }
    public ActionKind Action { get; set; }
  }
}
