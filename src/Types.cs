// Declarations of the module's own native types. The module reads and writes them at byte offsets, so they are opaque
// here; a size is given where one lives on the stack.
#pragma warning disable CS0169
using System.Runtime.InteropServices;

internal struct CUiPrxCtrlDocument { }
internal struct CUiPrxCtrlDocumentImpl { }
internal struct InsertTableDlg { }
internal struct CUiTextFieldEditDlg { }
internal struct CPrxDocumentHost { internal struct StreamBuffer { } }
internal struct TextControlEvents { }
internal struct az { }
internal struct bc { }
internal struct IPrxTextFieldsPtr { }
internal struct bq { }
internal struct el { }
internal struct em { }
internal struct en { }
internal struct eo { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct GcRoot { }
internal struct PostDllMain { }
internal struct PostRawDllMain { }

internal enum __enative_startup_state {
  __uninitialized,
  __initializing,
  __initialized
}

namespace CrtImplementationDetails {
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  internal struct LanguageSupport { }
  internal static class Progress {
    internal enum State { NotStarted, Started, Completed }
  }
  internal sealed class ThisModule { }
}

namespace WpfUtils {
  internal struct WpfFormattedText { }
  namespace Impl {
    internal struct WpfFormattedTextImpl { }
    internal struct WpfLibImpl { }
  }
}

namespace Impl {
  internal struct AnimationEditorImpl { }
}
