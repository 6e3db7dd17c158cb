/*
 * Passes each interface call unchanged to the matching static NativeUpdaterHelper P/Invoke method
 * and adds no logic. Its results, and the buffer the caller must supply, are exactly those of the
 * native calls.
 */
using System.Text;

namespace PrefPanel
{
  public class NativeUpdaterHelperStub : INativeUpdaterHelperStub
  {
    public AUTOUPADTE_POLICY_OWNER GetAutoUpdatePolicyOwner()
    {
      return NativeUpdaterHelper.GetAutoUpdatePolicyOwner();
    }

    public bool IsPreviousAdminInstall()
    {
      return NativeUpdaterHelper.IsPreviousAdminInstall();
    }

    public int CopyAUBinariesToTempLoc(StringBuilder tempLocPath)
    {
      return NativeUpdaterHelper.CopyAUBinariesToTempLoc(tempLocPath);
    }
  }
}
