/*
 * Wraps a display text and a typed tag for list controls, which show ToString; equality and
 * hashing use both the text and the tag.
 */
namespace WinSoftware
{
    /// <summary>
    /// Combo box entry: the text shown and a tag that identifies the entry.
    /// </summary>
    public class ComboBoxItem<T>
    {
        public string Text { get; private set; }
        public T Tag { get; private set; }

        public ComboBoxItem(string text, T tag)
        {
            Text = text;
            Tag = tag;
        }

        public override string ToString()
        {
            return Text;
        }

        public override bool Equals(object obj)
        {
            ComboBoxItem<T> other = obj as ComboBoxItem<T>;
            return other != null && other.Text == Text && object.Equals(other.Tag, Tag);
        }

        public override int GetHashCode()
        {
            // A null text or tag hashes as an empty string or 0, so items equal under Equals get
            // equal hashes without throwing.
            return (Text ?? "").GetHashCode() ^ (Tag == null ? 0 : Tag.GetHashCode());
        }
    }
}
