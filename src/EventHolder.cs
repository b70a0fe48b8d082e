/// <summary>Hands the text control's events to the document's event sink.</summary>
unsafe internal class EventHolder {
  readonly TextControlEvents* sink;
  readonly PrxTextControl control;
  internal EventHolder(TextControlEvents* sink, PrxTextControl control) {
    this.sink = sink;
    this.control = control;
  }
  internal void ChangedPosition(object sender, System.EventArgs e) { throw new System.NotImplementedException(); }
  internal void CreateTextField(object sender, TXTextControl.TextFieldEventArgs e) { throw new System.NotImplementedException(); }
  internal void DeleteTextField(object sender, TXTextControl.TextFieldEventArgs e) { throw new System.NotImplementedException(); }
  internal void ChangedTextField(object sender, TXTextControl.TextFieldEventArgs e) { throw new System.NotImplementedException(); }
}
