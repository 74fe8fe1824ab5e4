// Stand-in for the SIMPL+ runtime's library of functions (Crestron.Logos.SplusLibrary), which no registry
// serves: only the functions that the generated modules call. Positions count from 1, as in SIMPL+.
using System;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue( int value ) { return value != 0; }

        public static int BoolToInt( bool value ) { return value ? 1 : 0; }

        // The first place of what at or after start, 0 if none.
        public static int Find( CrestronString what, CrestronString text, int start = 1 )
        {
            string s = text.ToString();
            if ( start < 1 || start > s.Length )
                return 0;
            return s.IndexOf( what.ToString(), start - 1, StringComparison.Ordinal ) + 1;
        }

        // Clipped to the text; empty for a length of 0 or less.
        public static CrestronString Mid( CrestronString text, int start, int length )
        {
            string s = text.ToString();
            int from = Math.Max( start, 1 ) - 1;
            if ( length <= 0 || from >= s.Length )
                return "";
            return s.Substring( from, Math.Min( length, s.Length - from ) );
        }

        public static int Length( CrestronString text ) { return text.ToString().Length; }

        public static int Length( BufferInput buffer ) { return buffer.Length; }

        // The value of the first run of digits, 0 if none; past 32 bits it wraps, as the processor's integers do.
        public static int Atoi( CrestronString text )
        {
            string s = text.ToString();
            int i = 0;
            while ( i < s.Length && !char.IsAsciiDigit( s[i] ) )
                i++;
            int value = 0;
            for ( ; i < s.Length && char.IsAsciiDigit( s[i] ); i++ )
                value = unchecked( value * 10 + ( s[i] - '0' ) );
            return value;
        }

        // Takes out and returns the text through the delimiter, waiting for it if it hasn't come.
        public static CrestronString Gather( CrestronString delimiter, BufferInput buffer ) { return buffer.Gather( delimiter.ToString() ); }

        public static void SetArray( CrestronString[] array, CrestronString value )
        {
            foreach ( CrestronString item in array )
                item.UpdateValue( value );
        }

        public static void SetArray<T>( ref T[] array, T value ) { Array.Fill( array, value ); }

        // The declared rows: the length less the spare slot 0.
        public static int GetNumArrayRows( Array array ) { return array.Length - 1; }

        public static ushort LowWord( uint value ) { return (ushort)value; }
    }
}
