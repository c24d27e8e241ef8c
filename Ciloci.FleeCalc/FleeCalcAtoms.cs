/*
 * Keeps cells by name in a Hashtable and creates each on first request with a new
 * ExpressionContext bound to the single CalculationEngine passed in, so all cells share that
 * engine.
 */
using System;
using System.Collections;
using Ciloci.Flee;

namespace Ciloci.FleeCalc
{
	/// <summary>
	/// Class definition for Atoms collection.
	/// </summary>
	public class FleeCalcAtoms : IEnumerable
	{
		private Hashtable          m_atoms = new Hashtable();
		private ICollection        m_keys;
		private ICollection        m_values;

        private FleeCalcAtom m_atom;
        private Ciloci.Flee.CalculationEngine m_calculationEngine;

		public FleeCalcAtoms(Ciloci.Flee.CalculationEngine calculationEngine) 
        {
            m_calculationEngine = calculationEngine;
        }
		#region Atoms properties

		/// <summary>
		/// Returns the Hashtable's live key view, which grows as atoms are added.
		/// </summary>
		public ICollection Keys
		{
			get { 
				m_keys = m_atoms.Keys;
				return m_keys; 
			}
		}
		public ICollection Values
		{
			get { 
				m_values = m_atoms.Values;
				return m_values; 
			}
		}

		/// <summary>
		/// Never returns null: an unknown name creates, stores and returns a new empty atom, so
		/// merely reading a name registers it. A null name makes the Hashtable throw
		/// ArgumentNullException.
		/// </summary>
		public FleeCalcAtom get_Atom (string strAtom)
        {
            FleeCalcAtom atom = null;

            if (m_atoms.ContainsKey(strAtom))
            {
                // The returned expression is not used; it is null for a cell that holds a value and
                // no formula.
                m_calculationEngine.GetExpression(strAtom);
                atom = (FleeCalcAtom) m_atoms[strAtom];
            }
            else
            {
                ExpressionContext context = new ExpressionContext();
                
                context.CalculationEngine = m_calculationEngine;
                context.ExpressionName = strAtom;

                m_atom = new FleeCalcAtom(strAtom, context);
                m_atoms.Add(strAtom, m_atom);
                atom = m_atom;
            }
			return atom;
        }

		#endregion

		#region IEnumerable Members

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Hashtable.CopyTo fills the array with DictionaryEntry items, so enumeration yields
			// key/value entries, not atoms; the copy is a snapshot that later additions do not
			// change.
			Array arr = new object[m_atoms.Count];
            
			m_atoms.CopyTo(arr, 0);
            
			return arr.GetEnumerator();
		}

		#endregion
	}
}
