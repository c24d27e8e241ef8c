/*
 * Tests the cell engine through one manager: each test names cells with get_Atom, sets formulas or
 * entered values, and checks computed values, value types, reference links, recalculation order
 * and the errors raised for bad formulas. Set is the one path for formula changes, and it returns
 * the cell so the test can read it.
 */
using System.Linq;
using Ciloci.FleeCalc;
using Xunit;

namespace Tests
{
	public class CellTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test starts with its own empty
		/// manager.
		/// </summary>
		private FleeCalcManager m_manager = new FleeCalcManager();

		/// <summary>
		/// Looks the cell up by name and assigns the formula; that assignment evaluates it and can
		/// throw InaCalcException, as the bad-formula test shows.
		/// </summary>
		private FleeCalcAtom Set(string name, string formula)
		{
			FleeCalcAtom atom = m_manager.Atoms.get_Atom(name);
			atom.Formula = formula;
			return atom;
		}

		[Fact]
		public void FormulaCellHoldsItsValueTypeAndLinks()
		{
			Set("A", "2 * 3");
			FleeCalcAtom b = Set("B", "A + 1");

			Assert.Equal(7, b.Value);
			Assert.Equal(FleeValueType.inaValNumber, b.ReturnType);
			Assert.Equal(new[] { "A" }, b.FormulaRefs.Cast<string>());
			// Setting A again to the same formula returns its cell, whose dependents list shows B
			// reading it.
			Assert.Equal(new[] { "B" }, Set("A", "2 * 3").FormulaDeps.Cast<string>());
		}

		[Fact]
		public void ChangeRecalculatesTheCellsThatReadIt()
		{
			Set("A", "1");
			Set("C", "A");
			Set("B", "A * 10");
			Set("C", "A + B");

			// C, set before B, is recalculated after B, which it reads too.
			Set("A", "2");
			// Traced: A=2 gives B=2*10=20, then C=2+20=22; D only reads C to show its value.
			Assert.Equal(22, Set("D", "C").Value);

			// The readers take the cell's new type.
			Set("A", "2.5");
			// A=2.5 gives B=25 and C=27.5, so the whole-number results become decimal ones.
			Assert.Equal(27.5, Set("D", "C").Value);
		}

		[Fact]
		public void EnteredValueIsReadAndReplacesTheFormula()
		{
			m_manager.Atoms.get_Atom("T").EnterValue = "Hello";
			FleeCalcAtom u = Set("U", @"T + "" world""");
			Assert.Equal("Hello world", u.Value);
			Assert.Equal(FleeValueType.InaValText, u.ReturnType);

			Set("V", "1 + 1");
			m_manager.Atoms.get_Atom("V").EnterValue = "9";
			// The entered text replaces V's formula, so W reads the string "9" rather than the
			// number 2.
			Assert.Equal("9", Set("W", "V").Value);
		}

		[Fact]
		public void RepeatedNameGivesTheSameCell()
		{
			FleeCalcAtom formula = Set("A", "1");
			FleeCalcAtom value = m_manager.Atoms.get_Atom("B");
			value.EnterValue = "x";

			Assert.Same(formula, m_manager.Atoms.get_Atom("A"));
			Assert.Same(value, m_manager.Atoms.get_Atom("B"));
		}

		[Theory]
		[InlineData("C", "1 +", "SyntaxError")]
		[InlineData("C", "Missing * 2", "'Missing'")]
		[InlineData("A", "B + 1", "Circular reference")]
		public void BadFormulaRaisesInaCalcException(string name, string formula, string cause)
		{
			// A=1 and B=2 exist before each bad formula, so the last row makes A read B, which
			// reads A.
			Set("A", "1");
			Set("B", "A + 1");

			InaCalcException ex = Assert.Throws<InaCalcException>(() => Set(name, formula));
			Assert.Contains(cause, ex.Message);
			// The message read through the base Exception type matches the one InaCalcException
			// reports.
			Assert.Equal(ex.Message, ((System.Exception) ex).Message);

			// The engine keeps the old formulas.
			m_manager.ReCalc();
			// B=A+1 with A still 1 gives 2, so the rejected formula changed neither cell.
			Assert.Equal(2, Set("D", "B").Value);
		}

		[Fact]
		public void ReCalcKeepsTheCellsAndClearEmptiesTheEngine()
		{
			Set("A", "4");
			Set("B", "A * A");
			m_manager.ReCalc();
			Assert.Equal(16, Set("C", "B").Value);

			// After Clear, B is gone: its formula no longer follows A.
			m_manager.Clear();
			Set("A", "7");
			// B no longer exists after Clear, so a formula naming it fails with the quoted name.
			InaCalcException ex = Assert.Throws<InaCalcException>(() => Set("D", "B"));
			Assert.Contains("'B'", ex.Message);
		}
	}
}
