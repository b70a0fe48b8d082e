/// <summary>The module's text control: the word-processing control that the document hosts.</summary>
internal class PrxTextControl : TXTextControl.TextControl {
}
