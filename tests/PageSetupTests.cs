// Page setup on the stand-in printer (CUPS PDF, the default).
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

/// <summary>
/// Runs ShowPageSetup against the host's document with a timer that answers the dialog, then checks
/// page size, margins and info boxes on the text control. Sizes and margins are in hundredths of an
/// inch.
/// </summary>
public unsafe class PageSetupTests {
  // ShowPageSetup in a culture; a timer hands the dialog's form and settings to onDialog, then presses OK.
  static bool Show(Host host, Action<Form, PageSettings> onDialog, string culture = "en-US") {
    CultureInfo saved = Thread.CurrentThread.CurrentCulture;
    // Mono's CurrentRegion follows it after ClearCachedData.
    Action<CultureInfo> set = c => { Thread.CurrentThread.CurrentCulture = c; c.ClearCachedData(); };
    Exception failure = null;
    using (Timer timer = new Timer { Interval = 50 }) {
      // Every 50 ms the timer scans the open forms, skips the host frame, closes any form without
      // an accept button, and hands the page-setup dialog to onDialog.
      timer.Tick += (s, e) => {
        Form[] forms = new Form[Application.OpenForms.Count];
        ((System.Collections.ICollection) Application.OpenForms).CopyTo(forms, 0);
        foreach (Form form in forms) {
          if (form == host.Frame) continue;
          if (form.AcceptButton == null) { form.Close(); continue; }   // an error box
          try {   // Mono's dialog form holds it in "owner"
            object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            onDialog(form, ((PageSetupDialog) dialog).PageSettings);
          } catch (Exception x) { failure = failure ?? x; }
          // OK is pressed even when onDialog failed, so ShowPageSetup returns.
          form.AcceptButton.PerformClick();
        }
      };
      timer.Start();
      set(new CultureInfo(culture));
      try {
        bool result = Module1.ShowPageSetup(host.Impl);
        if (failure != null) throw new Exception("dialog", failure);
        return result;
      } finally { set(saved); }
    }
  }

  static string Sides(Margins m) => $"{m.Left},{m.Top},{m.Right},{m.Bottom}";
  static string Sides(TXTextControl.PageMargins m) => $"{m.Left},{m.Top},{m.Right},{m.Bottom}";
  /// <summary>
  /// Counts, through the stubs, the information boxes shown with 24001.
  /// </summary>
  static int Boxes => Host.HostCount("UiInformationBox", 24001);
  static Control Find(Form form, string name) => form.Controls.Find(name, true)[0];

  [Fact]
  public void PageSetupOpensWithTheDocumentsPageAndOkAppliesPaperOrientationAndMargins() {
    using (Host host = new Host()) {
      int boxes = Boxes;
      Assert.True(Show(host, (form, page) => {
        // The default page is 850 by 1100, which the dialog shows as ANSI A portrait with 100 on
        // each side.
        Assert.Equal("ANSI A False 100,100,100,100", $"{page.PaperSize.PaperName} {page.Landscape} {Sides(page.Margins)}");
        // The user picks A4, landscape, twice the left margin.
        ((ComboBox) Find(form, "combobox_size")).SelectedItem = "A4";
        ((RadioButton) Find(form, "radio_landscape")).Checked = true;
        Control left = Find(form, "textbox_left");
        left.Text = (2 * double.Parse(left.Text)).ToString();
      }));
      // A4 landscape comes back as 1169 by 826, and the left margin doubles from 100 to 200.
      Assert.Equal(new Size(1169, 826), host.Control.PageSize);
      Assert.Equal("200,100,100,100", Sides(host.Control.PageMargins));
      Assert.Equal(1, ((byte*) host.Impl)[180]);
      Assert.Equal(boxes, Boxes);
    }
  }

  [Fact]
  public void WithoutAPrinterTheGateRefusesAndNothingChanges() {
    using (Host host = new Host()) {
      bool result = true;
      // libcups reads CUPS_SERVER once per thread: a new one finds no server, no printer.
      Environment.SetEnvironmentVariable("CUPS_SERVER", "/nonexistent/cups.sock");
      // A background thread whose Join waits at most 10 seconds turns a hang into a failure
      // instead of blocking the run.
      Thread thread = new Thread(() => result = Show(host, (f, p) => { })) { IsBackground = true };
      thread.Start();
      bool ended = thread.Join(10000);
      Environment.SetEnvironmentVariable("CUPS_SERVER", null);
      Assert.True(ended);
      Assert.False(result);
      Assert.Equal(new Size(850, 1100), host.Control.PageSize);
      Assert.Equal("100,100,100,100", Sides(host.Control.PageMargins));
      Assert.Equal(0, ((byte*) host.Impl)[180]);
      // CanShowPageSetup on this thread, with CUPS_SERVER cleared, reaches the printer again.
      Assert.True(Module1.CanShowPageSetup(host.Impl));   // found again
    }
  }

  [Fact]
  public void ALandscapePageGoesInAsPortraitPaperAndComesBackSwapped() {
    using (Host host = new Host()) {
      // A landscape size goes into the dialog as A4 826 by 1169 with Landscape set and comes back
      // unchanged.
      host.Control.PageSize = new Size(1169, 826);
      Assert.True(Show(host, (form, page) => Assert.Equal("A4 826x1169 True",
          $"{page.PaperSize.PaperName} {page.PaperSize.Width}x{page.PaperSize.Height} {page.Landscape}")));
      Assert.Equal(new Size(1169, 826), host.Control.PageSize);
    }
  }

  [Theory]
  [InlineData("de-DE", "254,127,508,381")]
  [InlineData("en-US", "100,50,200,150")]
  public void MarginsGoIntoTheDialogTimes254OnlyInAMetricRegion(string culture, string shown) {
    using (Host host = new Host()) {
      // In a metric region each margin is multiplied by 2.54: 100 gives 254, 50 gives 127, 200
      // gives 508 and 150 gives 381. In en-US they are shown as they are.
      host.Control.PageMargins = new TXTextControl.PageMargins(100, 50, 200, 150);
      Assert.True(Show(host, (form, page) => {
        Assert.Equal(culture == "de-DE", RegionInfo.CurrentRegion.IsMetric);
        Assert.Equal(shown, Sides(page.Margins));
      }, culture));
    }
  }

  // A5 is 584 wide: the right margin becomes 584 - left - 118, or else the left loses 118.
  [Theory]
  [InlineData(250, 250, "250,100,216,100")]
  [InlineData(500, 50, "382,100,50,100")]
  public void ANarrowPageShowsBox24001AndMovesTheRightMarginOrElseTheLeft(int left, int right, string after) {
    using (Host host = new Host()) {
      int boxes = Boxes;
      // With 250 and 250 the right margin becomes 584 - 250 - 118 = 216. With 500 and 50 that
      // would be -34, so the left margin becomes 500 - 118 = 382 and the right stays 50.
      host.Control.PageSize = new Size(584, 826);
      host.Control.PageMargins = new TXTextControl.PageMargins(left, 100, right, 100);
      Assert.True(Show(host, (f, p) => { }));
      Assert.Equal(after, Sides(host.Control.PageMargins));
      Assert.Equal(boxes + 1, Boxes);
    }
  }

  [Fact]
  public void FindPaperSizeMatchesOnlyAnExactSizeAndGivesADefaultPaperSizeOtherwise() {
    string find(int w, int h, bool landscape) {
      // Only 850 by 1100 portrait, or 1100 by 850 with landscape set, finds ANSI A. Any other size
      // gives a PaperSize with an empty name and 0 by 0.
      PaperSize paper = Module1.FindPaperSize(null, new Size(w, h), landscape);
      return $"{paper.PaperName} {paper.Width}x{paper.Height}";
    }
    Assert.Equal(new[] { "ANSI A 850x1100", "ANSI A 850x1100", " 0x0", " 0x0" },
        new[] { find(850, 1100, false), find(1100, 850, true), find(851, 1100, false), find(1100, 850, false) });
  }
}
