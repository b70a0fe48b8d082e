// Character and paragraph formatting, lists, styles, editing and the view, through the document as the host creates it.
using System.Linq;
using System.Windows.Forms;
using Xunit;
using TX = TXTextControl;
using HA = TXTextControl.HorizontalAlignment;
using LT = TXTextControl.ListType;
using M = Module1;

public unsafe class FormattingTests {
  delegate void Handler(CUiPrxCtrlDocument* d);
  /// <summary>
  /// Static so the Handler delegates, Key and the combo-counting callback reach the current host's
  /// document; each test sets it through New.
  /// </summary>
  static CUiPrxCtrlDocument* d;
  static Host New(bool reporter = true) { Host h = new Host(reporter); d = h.Document; return h; }

  static TX.Selection Select(Host h, int start, int length, string text = null) {
    // Without text the current text is kept, so later selections in a test see earlier edits.
    if (text != null) h.Control.Text = text;
    h.Control.TextBox.Select(start, length);
    return h.Control.Selection;
  }

  // Runs a handler's dialog: fills its combo and text boxes with the values, presses OK.
  static void Ok(System.Action show, params object[] values) {
    bool answered = false;
    Host.OnNextDialog(f => {
      answered = true;
      // Values go to the combo and text boxes in the order of f.Controls; Zip stops at the shorter
      // list, so surplus boxes keep their contents.
      foreach (var (c, v) in f.Controls.Cast<Control>().Where(c => c is ComboBox || c is TextBox).Zip(values, (c, v) => (c, v)))
        if (c is ComboBox box) box.SelectedItem = v; else c.Text = (string) v;
      f.AcceptButton.PerformClick();
    });
    show();
    Assert.True(answered);
  }

  [Fact]
  public void CharacterFormattingReachesTheSelection() {
    using (Host h = New()) {
      var sel = Select(h, 0, 2, "ab");
      // A confirmed font dialog makes two sizes one.
      foreach (Handler dialog in new Handler[] { M.ShowFontDialog, M.OnFont }) {
        // With only "a" at 20 points the two-character selection mixes sizes, so GetFontSize reads
        // 0 until the confirmed dialog sets one size.
        sel.Length = 1;
        M.SetFontSize(d, 20);
        sel.Length = 2;
        Assert.Equal(0, M.GetFontSize(d));
        Ok(() => dialog(d));
        Assert.NotEqual(0, M.GetFontSize(d));
      }
      M.SetFontName(d, Host.CString("DejaVu Serif"));
      Assert.Equal("DejaVu Serif", sel.FontName);
    }
  }

  [Fact]
  public void ParagraphsListsAndStylesReachTheDocument() {
    using (Host h = New()) {
      var sel = Select(h, 0, 7, "one\ntwo");
      Handler[] aligns = { M.AlignCenter, M.AlignRight, M.AlignJustify, M.AlignLeft };
      // Each handler runs and the alignment is read right after it, in array order.
      Assert.Equal(new[] { HA.Center, HA.Right, HA.Justify, HA.Left }, aligns.Select(a => { a(d); return sel.ParagraphFormat.Alignment; }).ToArray());
      Ok(() => M.ShowParagraphDialog(d), HA.Right);
      Ok(() => M.ShowListDialog(d), LT.Bulleted);
      Assert.Equal((HA.Right, LT.Bulleted), (sel.ParagraphFormat.Alignment, sel.ListFormat.Type));
      Ok(() => M.OnParagraphFormat(d), HA.Center);
      Ok(() => M.OnListFormat(d), LT.Numbered);
      Assert.Equal((HA.Center, LT.Numbered), (sel.ParagraphFormat.Alignment, sel.ListFormat.Type));
      Ok(() => M.ShowStylesDialog(d), "Heading");
      Assert.Contains("Heading", h.Control.FormattingStyles);
    }
  }

  [Fact]
  public void EditingCommandsWorkOnTheText() {
    using (Host h = New()) {
      var sel = Select(h, 0, 0, "hello world");
      Assert.False(M.CanCutSelection(d) || M.CanCopySelection(d));
      // Every "o" is replaced, giving "hell0 w0rld"; the find then selects "w0", which enables cut
      // and copy.
      Ok(() => M.ShowReplaceDialog(d), "o", "0");
      Ok(() => M.ShowFindDialog(d), "w0");
      Assert.Equal(("hell0 w0rld", "w0", true, true), (h.Control.Text, sel.Text, M.CanCutSelection(d), M.CanCopySelection(d)));
      M.CopySelection(d);
      Select(h, 0, 0);
      M.PasteClipboard(d);
      // Pasting "w0" at 0 gave "w0hell0 w0rld"; cutting 6 from 2, "hell0 ", leaves "w0w0rld",
      // which undo and redo switch between, and the cut text keeps paste available.
      Select(h, 2, 6);
      M.CutSelection(d);
      M.UndoEdit(d);
      Assert.Equal(("w0hell0 w0rld", true), (h.Control.Text, M.CanRedoEdit(d)));
      M.RedoEdit(d);
      Assert.Equal(("w0w0rld", true, true), (h.Control.Text, M.CanUndoEdit(d), M.CanPasteClipboard(d)));
    }
  }

  [Fact]
  public void ZoomAndControlCharactersReachTheView() {
    using (Host h = New()) {
      M.SetZoom(d, 150);
      M.ToggleControlChars(d);
      bool shown = h.Control.ControlChars;
      M.ToggleControlChars(d);
      Assert.Equal((150, true, false), (h.Control.ZoomFactor, shown, h.Control.ControlChars));
    }
  }

  /// <summary>
  /// Bold counts 1 and italic 2, so 0 is neither and 3 is both.
  /// </summary>
  static int Style(TX.Selection s) => (s.Bold ? 1 : 0) + (s.Italic ? 2 : 0);
  static int Toggle(TX.Selection s) { M.ToggleBold(d); M.ToggleItalic(d); return Style(s); }

  [Fact]
  public void ToggleTwiceReturnsAndMixedTakesTheOpposite() {
    using (Host h = New()) {
      var sel = Select(h, 0, 1, "ab");
      Toggle(sel);
      // "a" is bold and italic, "b" is not.
      sel.Length = 2;
      // Elements run left to right: the mixed range reads 0, the first toggle sets both styles on
      // the whole range, then each toggle flips them.
      Assert.Equal(new[] { 0, 3, 0, 3 }, new[] { Style(sel), Toggle(sel), Toggle(sel), Toggle(sel) });
    }
  }

  [Fact]
  public void SizesAreTwipsAndColoursAreColorrefs() {
    using (Host h = New()) {
      var sel = Select(h, 0, 4, "ab\ncd");
      M.SetFontSize(d, 12);
      // Sizes are passed in points and held in twips, 12 × 20 = 240; 250 twips, 12.5 points, still
      // reads as 12.
      Assert.Equal((240, 12), (sel.FontSize, M.GetFontSize(d)));
      sel.FontSize = 250;
      Assert.Equal(12, M.GetFontSize(d));
      // A COLORREF is 0x00BBGGRR: 0x00336699 has red 0x99, green 0x66 and blue 0x33, so its opaque
      // ARGB is 0xFF996633.
      M.SetTextForeColor(d, 0x00336699);
      M.SetTextBackColor(d, 0x00CCBBAA);
      Assert.Equal((0xFF996633, 0xFFAABBCC), ((uint) sel.ForeColor.ToArgb(), (uint) sel.TextBackColor.ToArgb()));
      // "d" lies past the selection's line break.
      Select(h, 4, 1);
      Assert.NotEqual(12, M.GetFontSize(d));
    }
  }

  [Fact]
  public void ApplyingTheListTypeAlreadySetTurnsTheListOff() {
    using (Host h = New()) {
      var sel = Select(h, 0, 7, "one\ntwo");
      M.ToggleNumberedList(d);
      M.ToggleBulletedList(d);
      Assert.Equal(LT.Bulleted, sel.ListFormat.Type);
      M.ToggleBulletedList(d);
      // Applying the type already set removes the list and its markers from the text.
      Assert.Equal(("one\ntwo", LT.None), (h.Control.Text, sel.ListFormat.Type));
      M.UndoEdit(d);
      // One undo brings the bullet characters back as part of the text.
      Assert.Equal("\u2022 one\n\u2022 two", h.Control.Text);
    }
  }

  /// <summary>
  /// Only the message type and key are set; PreTranslateMessage's result is returned, 1 where all
  /// was selected.
  /// </summary>
  static int Key(int message, int key) { tagMSG m = new tagMSG { message = message, wParam = key }; return M.PreTranslateMessage(d, &m); }

  [Fact]
  public void OnlyCtrlAKeyDownSelectsAllElseTheDefaultRuns() {
    using (Host h = New()) {
      var sel = Select(h, 0, 0, "text");
      try {
        // Ctrl's key-down goes to the default, which keeps it.
        Assert.DoesNotContain(1, new[] { Key(256, 65), Key(256, 17), Key(257, 65), Key(258, 97), Key(256, 66) });
        Assert.Equal((0, 1, 4), (sel.Length, Key(256, 97), sel.Length));
        sel.Length = 0;
        Assert.Equal((1, 4), (Key(256, 65), sel.Length));
      } finally {
        // Releasing Ctrl in finally keeps a failed assertion from leaving Ctrl held for the keys
        // after it.
        Key(257, 17);
      }
      Assert.Equal(0, Key(256, 65));
      // Ctrl pressed and released before a plain A: the A is typing.
      Key(256, 17);
      Key(257, 17);
      Assert.Equal(0, Key(256, 65));
    }
  }

  static int fills;
  /// <summary>
  /// Holding the delegate here keeps the collector from freeing it while the sheet's table points
  /// at it.
  /// </summary>
  static M.SheetComboEntry counted;

  [Fact]
  public void StylesDialogRefillsTheComboOnlyWithAReporter() {
    foreach (bool reporter in new[] { true, false })
      using (Host h = New(reporter)) {
        // Counts the sheet's style combo fills.
        void** vt = (void**) M.@new(8);
        vt[0] = (*(void***) h.Sheet)[0];
        vt[1] = (void*) System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(counted = (sheet, combo) => { fills++; M.FillComboBox(d, combo); });
        *(void***) h.Sheet = vt;
        fills = 0;
        Ok(() => M.OnFormattingStyles(d), "Heading");
        // Without a reporter the style is still added, but the sheet's combo is not refilled.
        Assert.Equal((true, reporter ? 1 : 0), (h.Control.FormattingStyles.Contains("Heading"), fills));
        if (reporter) Assert.Equal(new[] { "Normal", "Heading" }, h.Combo());
      }
  }
}
