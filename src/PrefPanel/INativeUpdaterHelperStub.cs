/*
 * Puts three static native helper calls behind an instance interface, implemented by
 * NativeUpdaterHelperStub.
 */
using System.Text;

namespace PrefPanel
{
  public interface INativeUpdaterHelperStub
  {
    AUTOUPADTE_POLICY_OWNER GetAutoUpdatePolicyOwner();
    bool IsPreviousAdminInstall();
    int CopyAUBinariesToTempLoc(StringBuilder tempLocPath);
  }
}
