/*
 * Fills named atoms of a FleeCalcManager with formulas that read one another by name, plus one
 * entered value, then prints each atom's value and return type. Last, it gives an atom an
 * incomplete formula and prints the message of any InaCalcException that raises.
 */
using System;
using Ciloci.FleeCalc;

namespace FleeCalcExample
{
    /// <summary>
    /// A host's part: sets cells through the manager's Atoms and prints what they hold.
    /// </summary>
    class Program
    {
        static void Main( string[] args )
        {
            var manager = new FleeCalcManager();
            manager.Atoms.get_Atom( "Price" ).Formula = "12.5 * 4";
            manager.Atoms.get_Atom( "Total" ).Formula = "Price * 2";
            manager.Atoms.get_Atom( "Label" ).EnterValue = "Total";
            manager.Atoms.get_Atom( "Caption" ).Formula = @"Label + "" is "" + Total";

            foreach ( string name in new[] { "Price", "Total", "Label", "Caption" } )
            {
                FleeCalcAtom atom = manager.Atoms.get_Atom( name );
                Console.WriteLine( "{0} = {1} ({2})", name, atom.Value, atom.ReturnType );
            }

            try
            {
                // The formula ends on an operator, so its multiplication has no right-hand
                // operand.
                manager.Atoms.get_Atom( "Bad" ).Formula = "Price *";
            }
            catch ( InaCalcException ex )
            {
                Console.WriteLine( "Bad: " + ex.Message );
            }
        }
    }
}
