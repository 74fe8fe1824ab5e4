// Stand-in for the SIMPL+ runtime's string (Crestron.Logos.SplusObjects), which no registry serves:
// a SIMPL+ STRING s[n], holding at most the length it was made with; longer text is cut.
namespace Crestron.Logos.SplusObjects
{
    public class CrestronString
    {
        readonly int maxLength;
        string text = "";

        public CrestronString( CrestronStringEncoding encoding, int maxLength, SplusObject owner ) { this.maxLength = maxLength; }

        CrestronString( string text ) { maxLength = int.MaxValue; this.text = text; }

        public void UpdateValue( CrestronString value )
        {
            text = value.text.Length > maxLength ? value.text.Substring( 0, maxLength ) : value.text;
        }

        public static implicit operator CrestronString( string text ) { return new CrestronString( text ); }

        public static CrestronString operator +( CrestronString a, CrestronString b ) { return new CrestronString( a.text + b.text ); }

        public static bool operator ==( CrestronString a, CrestronString b ) { return a.text == b.text; }

        public static bool operator !=( CrestronString a, CrestronString b ) { return a.text != b.text; }

        public override bool Equals( object obj ) { return obj is CrestronString other && other.text == text; }

        public override int GetHashCode() { return text.GetHashCode(); }

        public override string ToString() { return text; }
    }
}
