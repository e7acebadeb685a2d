namespace AdvRefFunc
{
	/// <summary>
	/// 在这里创建用于检测数的类
	/// </summary>
	public class NumericFunction
	{
		/// <summary>
		/// Accepts an optional leading sign, digits, and at most one '.' that is neither the first
		/// character nor right after the sign, such as "-3.5" or "5.". Spaces, exponents and group
		/// separators are rejected.
		/// A null argument throws.
		/// </summary>
		public static bool IsNumeric(string inputString)
		{
			uint i;
			int PointCount = 0;
			bool SignExist = false;
			char [] CharArray = inputString.ToCharArray();

			if(inputString.Length == 0)
				return false;

			for(i   =  0;   i   <   inputString.Length;   i++)
			{
				char   ch1   =   CharArray[i];
				switch   (ch1)
				{
					case '0':
					case '1':
					case '2':
					case '3':
					case '4':
					case '5':
					case '6':
					case '7':
					case '8':
					case '9':
						break;
					case '.':
						PointCount++;
						if(PointCount > 1 || i == 0 || (SignExist && i == 1))
							return false;
						break;
					case '+':
					case '-':
						if(SignExist)
							return false;
						// A lone "+" or "-" is not a number.
						if(!SignExist && inputString.Length == 1)
							return false;
						if(i != 0)
							return false;
						SignExist = true;
						break;
					default  :
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Same rules without the point. There is no range check, so a digit string too long for
		/// int still returns true.
		/// </summary>
		public static bool IsInteger(string inputString)
		{
			uint i;
			bool SignExist = false;
			char [] CharArray = inputString.ToCharArray();

			if(inputString.Length == 0)
				return false;

			for(i   =  0;   i   <   inputString.Length;   i++)
			{
				char   ch1   =   CharArray[i];
				switch   (ch1)
				{
					case '0':
					case '1':
					case '2':
					case '3':
					case '4':
					case '5':
					case '6':
					case '7':
					case '8':
					case '9':
						break;
					case '+':
					case '-':
						if(SignExist)
							return false;
						if(!SignExist && inputString.Length == 1)
							return false;
						if(i != 0)
							return false;
						SignExist = true;
						break;
					default  :
						return false;
				}
			}
			return true;
		}
	}
}
