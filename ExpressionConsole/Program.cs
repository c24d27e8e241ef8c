/*
 * Registers CustomFunction and three variables in an expression context, then compiles the
 * nested-if string at runtime and prints its result.
 */
namespace ExpressionConsole
{
    class Program
    {
        static void Main( string[] args )
        {
            // With a, b and c all 1, the sum is 3, which falls in neither range, so the final
            // "Menor" branch is chosen.
            string associableExpression = @"if(Sum( a , b , c ) > 3M  AND Sum( a , b , c ) <=  5M , ""Mayor"" ,if(Sum( a , b , c ) > 5M AND Sum(a,b,c) <  6M , ""Mayor"" , ""Menor""))";
            var context = new Ciloci.Flee.ExpressionContext();
            context.Imports.AddType(typeof(ExpressionConsole.CustomFunction));
            context.Variables[ "a" ] = 1;
            context.Variables[ "b" ] = 1;
            context.Variables[ "c" ] = 1;
            var result = context.CompileDynamic( associableExpression );
            System.Console.WriteLine( result.Evaluate() );
        }
    }
}
