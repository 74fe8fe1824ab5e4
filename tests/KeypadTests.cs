/*
 * Drives the keypad module through a Rig, pulsing its key inputs and reading back the NUMBER$ text
 * and the NUMBER value it sets after each change.
 */
using Crestron.Logos.SplusObjects;
using UserModule_KEYPADTOSTRING;
using Xunit;

public class KeypadTests
{
    static Rig Keypad() { return new Rig( new UserModuleClass_KEYPADTOSTRING( "KEYPAD", "1", CrestronStringEncoding.eEncodingASCII ) ); }

    [Fact]
    public void DigitsMakeTheNumber()
    {
        Rig keypad = Keypad();
        keypad.Push( "KEY1" );
        keypad.Push( "KEY2" );
        Assert.Equal( "1", keypad.Next( "NUMBER$" ) );
        Assert.Equal( "12", keypad.Next( "NUMBER$" ) );
        Assert.True( keypad.Holds( "NUMBER", "12" ) );
    }

    [Fact]
    public void TenDigitsAreKeptAndTheNumberIsSixteenBits()
    {
        Rig keypad = Keypad();
        // The eleventh key, the second KEY5, is expected to be ignored.
        foreach ( string key in new[] { "KEY9", "KEY8", "KEY7", "KEY6", "KEY5", "KEY4", "KEY3", "KEY2", "KEY1", "KEY0", "KEY5" } )
            keypad.Push( key );
        Assert.True( keypad.Holds( "NUMBER$", "9876543210" ) );
        // The analog output wraps at 16 bits: 9876543210 % 65536 is 5866, so NUMBER is expected to
        // read 5866.
        Assert.True( keypad.Holds( "NUMBER", ( 9876543210 % 65536 ).ToString() ) );
    }

    [Fact]
    public void ClearAndTheReleaseOfClearLowEmptyIt()
    {
        Rig keypad = Keypad();
        keypad.Push( "KEY1" );
        keypad.Push( "CLEAR" );
        keypad.Push( "KEY2" );
        // Raising CLEAR_LOW leaves the digits, since KEY3 still makes 23; only its release empties
        // them.
        keypad.Set( "CLEAR_LOW", "1" );
        keypad.Push( "KEY3" );
        keypad.Set( "CLEAR_LOW", "0" );
        Assert.Equal( new[] { "1", "", "2", "23", "" }, keypad.NextValues( "NUMBER$", 5 ) );
        Assert.Equal( new[] { "1", "999", "2", "23", "999" }, keypad.NextValues( "NUMBER", 5 ) );
    }
}
