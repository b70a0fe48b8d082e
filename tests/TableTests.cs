// The table commands and the insert table dialog, run through the document as the host creates it.
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;
using M = Module1;

/// <summary>
/// Drives the table commands through the module on the host's document, with Host.AnswerDialog or a
/// timer answering each modal dialog, and reads the result back from the text control.
/// </summary>
public unsafe class TableTests {
  [DllImport("stubs")] static extern int WndGetDlgCtrlID(void* wnd);
  [DllImport("stubs")] static extern int HostGetModalResult(void* dialog);

  /// <summary>
  /// Rows by columns of the table at the input position, or "none" when the input position is in no
  /// table.
  /// </summary>
  static string Shape(Host host) {
    TXTextControl.Table table = host.Control.Tables.GetItem();
    return table == null ? "none" : table.Rows.Count + "x" + table.Columns.Count;
  }
  /// <summary>
  /// Length of the text's first line, which the format dialogs change by padding a column.
  /// </summary>
  static int FirstLine(Host host) => host.Control.Text.Split('\n')[0].Length;

  // Sets the open dialog's width and presses its OK button once it is shown.
  static void ConfirmWidth(int width) => Host.OnNextDialog(form => {
    // The first NumericUpDown holds the width the format dialog applies.
    form.Controls.OfType<NumericUpDown>().First().Value = width;
    form.AcceptButton.PerformClick();
  });

  static InsertTableDlg* Dialog(Host host, int columns, int rows) {
    // The dialog block is 804 bytes. Int slots 95 and 96 hold the columns and rows, and the
    // integer edits start at bytes 388 and 596.
    InsertTableDlg* dlg = M.InsertTableConstruct((InsertTableDlg*) M.@new(804), (CWnd*) host.Document);
    ((int*) dlg)[95] = columns;
    ((int*) dlg)[96] = rows;
    return dlg;
  }
  static int* Edit(InsertTableDlg* dlg, int offset) => (int*) ((byte*) dlg + offset);

  [Fact]
  public void TableCommandsInsertEditFormatAndRemoveATable() {
    using (Host host = new Host()) {
      // The insert table window, confirmed as shown, gives the dialog's first 3 columns by 2 rows.
      Host.AnswerDialog(true);
      M.OnTableCommand(host.Document, 25564);
      Assert.Equal("2x3", Shape(host));
      // As the expected shapes trace, 25569 and 25570 each add a row, 25567 and 25568 each add a
      // column, 25563 removes a row and 25566 removes a column.
      string[] shapes = new[] { 25569u, 25570u, 25567u, 25568u, 25563u, 25566u }.Select(id => {
        M.OnTableCommand(host.Document, id);
        return Shape(host);
      }).ToArray();
      Assert.Equal(new[] { "3x3", "4x3", "4x4", "4x5", "3x5", "3x4" }, shapes);
      // Four columns of 4 characters; the format dialogs pad the column at the input position.
      Assert.Equal(21, FirstLine(host));
      // Width 6 pads the column by 2, so the line goes from 21 to 23. Width 8 through
      // OnTableFormat pads the same column by 2 more, to 25.
      ConfirmWidth(6);
      M.OnTableCommand(host.Document, 25571);
      Assert.Equal(23, FirstLine(host));
      ConfirmWidth(8);
      M.OnTableFormat(host.Document);
      Assert.Equal(25, FirstLine(host));
      string text = host.Control.Text;
      M.OnTableCommand(host.Document, 25572);
      // 25572 followed by 25562 leaves both the text and the shape as they were.
      M.OnTableCommand(host.Document, 25562);
      Assert.Equal(text, host.Control.Text);
      Assert.Equal("3x4", Shape(host));
      // 25565 removes the table and every "|" from the text.
      M.OnTableCommand(host.Document, 25565);
      Assert.Equal("none", Shape(host));
      Assert.DoesNotContain("|", host.Control.Text);
    }
  }

  [Fact]
  public void TableQueriesFollowTheInputPositionAndTheReadOnlyState() {
    using (Host host = new Host()) {
      host.Control.Selection.Text = "x";
      // With "x" typed outside any table, only inserting a table is allowed.
      Assert.Equal(new[] { false, true, false }, new[] { M.CanRemoveRow(host.Document), M.CanInsertTable(host.Document), M.CanEditTable(host.Document) });
      Host.AnswerDialog(true);
      M.OnTableCommand(host.Document, 25564);
      Assert.Equal(new[] { true, true, true }, new[] { M.CanRemoveRow(host.Document), M.CanInsertTable(host.Document), M.CanEditTable(host.Document) });
      host.Control.TextBox.ReadOnly = true;
      // Read-only blocks inserting and editing, while removing a row still follows the input
      // position alone.
      Assert.Equal(new[] { true, false, false }, new[] { M.CanRemoveRow(host.Document), M.CanInsertTable(host.Document), M.CanEditTable(host.Document) });
      host.Control.Selection.Start = 0;
      Assert.False(M.CanRemoveRow(host.Document));
    }
  }

  [Fact]
  public void TheInsertTableWindowGivesTheEnteredSizeAndCancelGivesNoTable() {
    using (Host host = new Host()) {
      // Cancel with 5 columns and 4 rows inserts nothing, and OK with the same inputs gives 4 rows
      // by 5 columns.
      Host.AnswerDialog(false, (25580, 5), (25581, 4));
      M.OnTableCommand(host.Document, 25564);
      Assert.Equal("none", Shape(host));
      Host.AnswerDialog(true, (25580, 5), (25581, 4));
      M.OnTableCommand(host.Document, 25564);
      Assert.Equal("4x5", Shape(host));
    }
  }

  [Fact]
  public void TheDialogShowsItsStoredValuesBeforeItsRangeAndOkReadsTheEditsBack() {
    using (Host host = new Host()) {
      InsertTableDlg* dlg = Dialog(host, 0, 40);
      // In each edit, int slot 5 holds the value and slots 6 and 7 the range, and OnInitDialog
      // returns 1.
      Assert.Equal(1, M.InsertTableOnInitDialog(dlg));
      // The range 1 to 30 comes after the values, so the stored 0 and 40 stay in the edits.
      Assert.Equal(new[] { 0, 1, 30, 40, 1, 30 }, new[] { Edit(dlg, 388)[5], Edit(dlg, 388)[6], Edit(dlg, 388)[7],
          Edit(dlg, 596)[5], Edit(dlg, 596)[6], Edit(dlg, 596)[7] });
      // The base's OnInitDialog ran DoDataExchange through the vtable: columns 25580, rows 25581.
      Assert.Equal(new[] { 25580, 25581 }, new[] { WndGetDlgCtrlID(Edit(dlg, 388)), WndGetDlgCtrlID(Edit(dlg, 596)) });
      M.IntegerEditSetValue((CUiIntegerEdit*) Edit(dlg, 388), 5, 0);
      M.IntegerEditSetValue((CUiIntegerEdit*) Edit(dlg, 596), 7, 0);
      // OK copies the edits' 5 and 7 into slots 95 and 96 and ends the dialog with result 1.
      M.InsertTableOnOK(dlg);
      Assert.Equal(new[] { 5, 7, 1 }, new[] { ((int*) dlg)[95], ((int*) dlg)[96], HostGetModalResult(dlg) });
    }
  }

  [Fact]
  public void GetColumnsAndGetRowsRaiseAValueBelowOneToOne() {
    using (Host host = new Host()) {
      InsertTableDlg* dlg = Dialog(host, 0, -3);
      Assert.Equal(new[] { 1u, 1u }, new[] { M.InsertTableGetColumns(dlg), M.InsertTableGetRows(dlg) });
      ((int*) dlg)[95] = -3;
      ((int*) dlg)[96] = 0;
      Assert.Equal(new[] { 1u, 1u }, new[] { M.InsertTableGetColumns(dlg), M.InsertTableGetRows(dlg) });
      ((int*) dlg)[95] = 5;
      ((int*) dlg)[96] = 30;
      Assert.Equal(new[] { 5u, 30u }, new[] { M.InsertTableGetColumns(dlg), M.InsertTableGetRows(dlg) });
    }
  }
}
