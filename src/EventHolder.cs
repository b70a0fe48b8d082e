/// <summary>
/// Hands the text control's events to the document's event sink.
/// </summary>
unsafe internal class EventHolder {
  /// <summary>
  /// The document's event sink, whose first pointer is the document that the Module1 handlers read.
  /// </summary>
  readonly TextControlEvents* sink;
  readonly PrxTextControl control;
  internal EventHolder(TextControlEvents* sink, PrxTextControl control) {
    this.sink = sink;
    this.control = control;
  }
  /// <summary>
  /// A moved input position reaches the sink, which updates the viewer's reporter when one exists.
  /// </summary>
  internal void ChangedPosition(object sender, System.EventArgs e) {
    Module1.TextControlEventsPositionChanged(sink);
  }
  /// <summary>
  /// Creating, deleting and changing a field all lead to the same sink call, which refreshes the
  /// text fields bar.
  /// </summary>
  internal void CreateTextField(object sender, TXTextControl.TextFieldEventArgs e) {
    Module1.TextControlEventsFieldsChanged(sink);
  }
  internal void DeleteTextField(object sender, TXTextControl.TextFieldEventArgs e) {
    Module1.TextControlEventsFieldsChanged(sink);
  }
  internal void ChangedTextField(object sender, TXTextControl.TextFieldEventArgs e) {
    Module1.TextControlEventsFieldsChanged(sink);
  }
}
