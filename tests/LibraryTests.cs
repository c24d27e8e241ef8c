/*
 * Tests library parts outside cell recalculation: evaluating expressions with and without cell
 * lookup, clearing a cell, finding functions in a set, building error values, and passing the
 * manager's events through. Each test makes its own objects, so no state carries over between
 * them.
 */
using System;
using System.Collections;
using System.Globalization;
using Ciloci.FleeCalc;
using Xunit;

namespace Tests
{
	public class LibraryTests
	{
		[Fact]
		public void EvalFormulaReadsTheCellsAndEvalValueDoesNot()
		{
			FleeCalcManager manager = new FleeCalcManager();
			manager.Atoms.get_Atom("Q2").Formula = "5.0";

			Assert.Equal(10.0, manager.EvalFormula("Q2 * 2"));
			Assert.Equal("text", manager.EvalValue(@"""text"""));
			// EvalValue does not look up cells, so naming one throws, just as a syntax error does.
			Assert.ThrowsAny<Exception>(() => manager.EvalValue("Q2"));
			Assert.ThrowsAny<Exception>(() => manager.EvalValue("1 +"));
		}

		[Fact]
		public void ClearEmptiesTheCell()
		{
			FleeCalcAtom atom = new FleeCalcManager().Atoms.get_Atom("A");
			atom.EnterValue = "x";
			atom.Clear();

			Assert.Null(atom.Formula);
			Assert.Null(atom.EnterValue);
			Assert.Null(atom.Value);
			Assert.True(atom.Empty);
		}

		[Fact]
		public void FunctionSetFindsByIndexAndId()
		{
			FleeFunctionSet funcs = new FleeFunctionSet();
			FleeFunction sum = new FleeFunction("F1", "SUM", "SUM(x)", "Adds", FleeFunction.InaFuncCategory.inaFuncArithmetical);
			FleeFunction left = new FleeFunction("F2", "LEFT", "LEFT(t)", "Cuts", FleeFunction.InaFuncCategory.inaFuncText);
			funcs.Add(sum);
			funcs.Add(left);

			Assert.Equal(2, funcs.Count);
			// Functions are found by zero-based position in the order they were added, or by their
			// first constructor argument; an unknown id gives null rather than an exception.
			Assert.Same(left, funcs.get_Func(1));
			Assert.Same(left, funcs.get_Func("F2"));
			Assert.Same(sum, funcs.Func("F1"));
			Assert.Same(sum, funcs.Func(0));
			Assert.Null(funcs.get_Func("F3"));
		}

		[Fact]
		public void ErrorIsSetFromAValueANameOrAnException()
		{
			// The integer 2 maps to InaErrCircRef; ToString gives the enum name and GetDesc the
			// description for the given culture.
			FleeError circRef = new FleeError(2);
			Assert.Equal(FleeErrorValue.InaErrCircRef, circRef.Error);
			Assert.Equal("InaErrCircRef", circRef.ToString());
			Assert.Equal("Circular reference", circRef.GetDesc(CultureInfo.InvariantCulture));

			// The lower-case name is accepted only when the second argument is true; without it
			// the constructor throws ArgumentException.
			Assert.Equal(FleeErrorValue.InaErrSyntax, new FleeError("inaerrsyntax", true).Error);
			Assert.Throws<ArgumentException>(() => new FleeError("inaerrsyntax"));
			// An InaCalcException carries its error value into the new FleeError.
			Assert.Equal(FleeErrorValue.InaErrRef, new FleeError(new InaCalcException(FleeErrorValue.InaErrRef)).Error);
			Assert.Equal("No error", new FleeError().GetDesc());
		}

		[Fact]
		public void EventsGetWhatTheOnMethodsPass()
		{
			FleeCalcManager manager = new FleeCalcManager();
			FleeCustomFunction function = new FleeCustomFunction("MAX");
			FleeCalcAtom atom = manager.Atoms.get_Atom("A");
			ArrayList args = new ArrayList();
			CultureInfo culture = CultureInfo.InvariantCulture;
			ArrayList seen = new ArrayList();

			// Each handler records what it receives in seen, so the final array shows each On
			// method passing its own arguments to the handler, in call order.
			manager.AtomChanged += delegate(FleeCalcAtom a) { seen.Add(a); };
			manager.CheckAtom += delegate(string name) { seen.Add(name); return FleeValueType.InaValBool; };
			manager.GetAtomValue += delegate(string name) { return name + "!"; };
			manager.CheckCustomFunction += delegate(FleeCustomFunction f, ArrayList a) { seen.Add(a); return FleeValueType.InaValDate; };
			manager.EvalCustomFunction += delegate(FleeCustomFunction f, ArrayList a) { seen.Add(f); return 42; };
			manager.ConstructCustomFunction += delegate(FleeCustomFunction f, CultureInfo c) { seen.Add(c); };

			manager.OnAtomChanged(atom);
			Assert.Equal(FleeValueType.InaValBool, manager.OnCheckAtom("B"));
			Assert.Equal("C!", manager.OnGetAtomValue("C"));
			Assert.Equal(FleeValueType.InaValDate, manager.OnCheckCustomFunction(function, args));
			Assert.Equal(42, manager.OnEvalCustomFunction(function, args));
			manager.OnConstructCustomFunction(function, culture);

			// The GetAtomValue handler records nothing, so five entries remain: the cell, the
			// name, the argument list, the function and the culture.
			Assert.Equal(new object[] { atom, "B", args, function, culture }, seen.ToArray());
		}
	}
}
