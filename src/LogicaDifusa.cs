/// <summary>
/// Membership functions and operators of fuzzy logic; every degree lies between 0 and 1.
/// </summary>
public static class LogicaDifusa {

	/// <summary>
	/// Rises from 0 at a to 1 at b.
	/// </summary>
	public static float FuncionGrado(float x, float a, float b){
		if(x <= a){
			return 0f;
		}
		if(x >= b){
			return 1f;
		}
		return (x - a) / (b - a);
	}

	/// <summary>
	/// Falls from 1 at a to 0 at b.
	/// </summary>
	public static float FuncionGradoInversa(float x, float a, float b){
		return OperadorNOT(FuncionGrado(x, a, b));
	}

	/// <summary>
	/// 0 at a, 1 at b, 0 at c.
	/// </summary>
	public static float FuncionTriangulo(float x, float a, float b, float c){
		return FuncionTrapezoide(x, a, b, b, c);
	}

	/// <summary>
	/// Rises from a to b, is 1 from b to c and falls from c to d.
	/// </summary>
	public static float FuncionTrapezoide(float x, float a, float b, float c, float d){
		return OperadorAND(FuncionGrado(x, a, b), FuncionGradoInversa(x, c, d));
	}

	public static float OperadorAND(float a, float b){
		return a < b ? a : b;
	}
	public static float OperadorOR(float a, float b){
		return a > b ? a : b;
	}
	public static float OperadorNOT(float a){
		return 1f - a;
	}
}
