/*
 * Draws random operands for the question builder and leaves them in public properties, which the
 * caller reads straight after each generator call. numA-numC serve two-digit addition and
 * subtraction, multiplicationA-C the multiplication units, and divisionA-C division, mixed
 * operations and hundreds. Every draw uses Unity's integer Random.Range, whose upper bound is
 * exclusive. Bounds are chained so that an earlier operand limits the next one. Values persist
 * until the next call that assigns them.
 */
using UnityEngine;

public class VolumeUtils
{
	public int numA{ get; set;}
	public int numB{ get; set;}
	public int numC{ get; set;}

	// 不进位加法
	public void DontCarryAdd()
	{
		int tensDigit = Random.Range(1, 9);
		int onesDigit = Random.Range(0, 9);
		// tensDigit2 stops below 9 - tensDigit and onesDigit2 below 9 - onesDigit, so neither
		// column carries. For example, 35 allows tens 0-5 and ones 1-3, at most 35 + 53 = 88.
		int tensDigit2 = Random.Range(0, 9 - tensDigit);
		int onesDigit2 = Random.Range(1, 9 - onesDigit);
		numA = tensDigit * 10 + onesDigit;
		numB = tensDigit2 * 10 + onesDigit2;
	}
	//进位加法
	public void CarryAdd()
	{
		int tensDigit = Random.Range(1, 8);
		int onesDigit = Random.Range(1, 10);
		int tensDigit2 = Random.Range(0, 9 - tensDigit);
		// onesDigit2 runs from 10 - onesDigit to 9, which forces a carry, while the tens digits
		// sum to at most 8, keeping the total at or below 99. For example, 47 allows at most 47 +
		// 49 = 96.
		int onesDigit2 = Random.Range(10 - onesDigit, 10);
		numA = tensDigit * 10 + onesDigit;
		numB = tensDigit2 * 10 + onesDigit2;
	}
	// 不退位减法
	public void DontBorrowSubtract()
	{
		int tensDigit = Random.Range(1, 10);
		int onesDigit = Random.Range(1, 10);
		// tensDigit2 < tensDigit and onesDigit2 < onesDigit, so each column subtracts without
		// borrowing. For example, 57 allows a subtrahend with tens 0-4 and ones 1-6.
		int tensDigit2 = Random.Range(0, tensDigit);
		int onesDigit2 = Random.Range(1, onesDigit);
		numA = tensDigit * 10 + onesDigit;
		numB = tensDigit2 * 10 + onesDigit2;
	}
	// 退位减法
	public void BorrowSubtract()
	{
		int tensDigit = Random.Range(1, 10);
		int onesDigit = Random.Range(0, 9);
		int tensDigit2 = Random.Range(0, tensDigit);
		// onesDigit2 > onesDigit forces a borrow, and tensDigit2 < tensDigit keeps numA above
		// numB. For 52 the smallest answer is 52 - 49 = 3.
		int onesDigit2 = Random.Range(onesDigit + 1, 10);
		numA = tensDigit * 10 + onesDigit;
		numB = tensDigit2 * 10 + onesDigit2;
	}
	// 连加
	public void ContinuousAdd()
	{
		int num1 = Random.Range(11, 60);
		int num2 = Random.Range(11, 30);
		// num3 stays below 100 - num1 - num2. For example, 30 and 20 allow num3 from 2 to 49, a
		// sum of at most 99.
		int num3 = Random.Range(2, 100 - num2 - num1);
		numA = num1;
		numB = num2;
		numC = num3;
	}
	// 连减
	public void ContinuousSub()
	{
		int num1 = Random.Range(11, 60);
		int num2 = Random.Range(11, 30);
		// num3 is drawn above num1 + num2 and stored as numA, so numA - numB - numC is positive.
		int num3 = Random.Range(num1 + num2 + 1, 99);
		numA = num3;
		numB = num2;
		numC = num1;
	}
	// 介绍的一道加减混合 第一种
	public void IntroduceAHybrid_I()
	{
		int num1 = Random.Range(11, 49);
		int num2 = Random.Range(11, 49);
		// num3 stays below num1 + num2, so numA + numB - numC is at least 1.
		int num3 = Random.Range(11, num1 + num2);
		numA = num1;
		numB = num2;
		numC = num3;
	}
	// 加减混合2（三个数的中间那一位是充当加号的）
	public void IntroduceAHybrid_II()
	{
		int num1 = Random.Range(50, 100);
		// num2 < num1 gives numA - numB ≥ 1, and num3 < 100 - (num1 - num2) keeps numA - numB +
		// numC at or below 99.
		int num2 = Random.Range(11, num1);
		int num3 = Random.Range(11, 100 - (num1 - num2));
		numA = num1;
		numB = num2;
		numC = num3;
	}
	// 加减混合 含括号 第一种
	public void AddAndSubParenthesis_I()
	{
		int num1, num2;
		int num3 = Random.Range(11, 30);
		// Each bound feeds the next: numB is at least numC, and numA is at least numB - numC.
		num2 = Random.Range(num3, 100);
		num1 = Random.Range(num2 - num3, 100);
		numA = num1;
		numB = num2;
		numC = num3;
	}
	public void UnitPractice()
	{
	}
	
	
	/// <summary>
	/// The "One" methods draw both factors from 1-5; the "Two" methods draw the first factor from
	/// 7-9.
	/// </summary>
	public int multiplicationA{ get; set;}
	public int multiplicationB{ get; set;}
	public int multiplicationC{ get; set;}

	/**
	 * 乘法单元练习之一
	 */
	public void MultiplicationOne()
	{
		multiplicationA = Random.Range(1, 6);
		multiplicationB = Random.Range(1, 6);
	}
	/**
	 * 乘法单元练习之一（扩展）
	 */
	public void MultiplicationAndAddOne()
	{
		multiplicationA = Random.Range(1, 6);
		multiplicationB = Random.Range(1, 6);
		multiplicationC = Random.Range(1, 50);
	}
	/**
	 * 乘法单元练习之一（扩展2）
	 */
	public void MultiplicationAndSubOne()
	{
		multiplicationA = Random.Range(1, 6);
		multiplicationB = Random.Range(1, 6);
		multiplicationC = Random.Range(1, 100);
	}

	/**
	 * 乘法单元练习之二
	 */
	public void MultiplicationTwo()
	{
		multiplicationA = Random.Range(7, 10);
		multiplicationB = Random.Range(1, 10);
	}
	/**
	 * 乘法单元练习之二（扩展）
	 */
	public void MultiplicationAndAddTwo()
	{
		multiplicationA = Random.Range(7, 10);
		multiplicationB = Random.Range(1, 10);
		// C stays below 100 - A * B, so A × B + C is at most 99; 9 × 9 allows C from 1 to 18.
		multiplicationC = Random.Range(1, 100 - multiplicationA*multiplicationB);
	}

	/**
	 * 乘法单元练习之二（扩展2）
	 */
	public void MultiplicationAndSubTwo()
	{
		multiplicationA = Random.Range(7, 10);
		multiplicationB = Random.Range(1, 10);
		// C is drawn from 1-99 with no link to the product; the builder orders the operands by
		// comparing C with A × B.
		multiplicationC = Random.Range(1, 100);
	}

	/**
	 * 除法口诀中找一找
	 */
	public int divisionA{ get; set;}
	/// <summary>
	/// What each property holds depends on the generator; for example, DivAddRemainder stores
	/// dividend, divisor and quotient.
	/// </summary>
	public int divisionB{ get; set;}
	public int divisionC{ get; set;}

	/**
	 *结合乘法口诀，除法口诀 第一条
	 */

	public void UseMultiplicationGetValueOne()
	{
		int divisor = Random.Range(2, 6);
		int quotient = Random.Range(2, 5);
		// The dividend is divisor × quotient, so the division is exact: 4 and 3 give "12 ÷ 4".
		divisionA = divisor * quotient;
		divisionB = divisor;
	}
	/**
	 * 7、8、9乘法口诀
	 */
	public void UseMultiplicationGetValueTwo()
	{
		int divisor = Random.Range(7, 10);
		int quotient = Random.Range(2, 9);
		divisionA = divisor * quotient;
		divisionB = divisor;
	}
	/**
	 * 乘除混合（结果在100以内) 第一种
	 */
	public void MulAndDiv_1()
	{
		// The locals numA and numB hide the numA/numB properties, so these generators never change
		// those properties.
		int numA = Random.Range(2, 10);
		int numB = Random.Range(2, 10);
		int result;
		// Caps the third factor so the product stays at or below 99. For 4 and 5, 99 / 20 = 4
		// gives 1-4; for 9 and 9, only 1 is possible.
		int num = Mathf.Min(99 / (numA * numB), 9) + 1;
		result = Random.Range(1, num);
		divisionA = numA;
		divisionB = numB;
		divisionC = result;
	}

	/**
	 * 乘除混合（结果在100以内)  第二种
	 */

	public void MulAndDiv_2()
	{
		int numA = Random.Range(2, 10);
		int numB = Random.Range(2, 10);
		int result;
		int num = Mathf.Min(99 / (numA * numB), 9) + 1;
		result = Random.Range(1, num);
		// Stores the full product as the dividend so that dividing by numB and then by result
		// leaves numA.
		divisionA = numA * numB * result;
		divisionB = numB;
		divisionC = result;
	}
	/**
	 * 乘除混合（结果在100以内)  第三种
	 */
	public void MulAndDiv_3()
	{
		int numA = Random.Range(2, 10);
		int numB = Random.Range(1, 10);
		// numA is in 2-9 and divides numA * numB, so the loop always finds some i ≤ numA and sets
		// all three properties. It picks the smallest divisor: 3 × 5 gives i = 3.
		for (int i = 2; i < 10; i++)
		{
			if (numA * numB % i == 0)
			{
				divisionA = numA;
				divisionB = numB;
				divisionC = i;
				break;
			}
		}
	}

	/**
	 * 乘除混合（结果在100以内)  第四种
	 */
	public void MulAndDiv_4()
	{
		int numA = Random.Range(2, 10);
		int numB = Random.Range(2, 10);
		int numC = Random.Range(2, 10);
		divisionA = numA * numB;
		divisionB = numB;
		divisionC = numC;
	}
	/**
	 * 乘除混合  加法
	 */
	
	public void MulAndAdd()
	{
		int numA = Random.Range(2, 10);
		int numB = Random.Range(2, 10);
		// C runs from 5 up to 99 - A * B, so A × B + C is at most 99.
		int numC = Random.Range(5, 100 - numA * numB);
		divisionA = numA;
		divisionB = numB;
		divisionC = numC;
	}
	/**
	 * 乘除混合  减法1
	 * */
	
	public void MulAndSub_1()
	{
		int numA = Random.Range(2, 10);
		int numB = Random.Range(2, 10);
		// C stays below the product: 6 × 7 allows 5-41.
		int numC = Random.Range(5, numA*numB);
		divisionA = numA;
		divisionB = numB;
		divisionC = numC;
	}
	/**
	 * 乘除混合  减法2
	 * */
	
	public void MulAndSub_2()
	{
		int numA = Random.Range(2, 10);
		int numB = Random.Range(2, 10);
		// numC is at least the product and is stored first, so numC - numB × numA is not negative.
		int numC = Random.Range(numA*numB, 100);
		
		divisionA = numC;
		divisionB = numB;
		divisionC = numA;
	}
	/**
	 * 乘除混合  除法+加法
	 * */
	public void DivAndAdd()
	{
		int numA = Random.Range(2, 10);
		int numB = Random.Range(3, 10);
		// The quotient is numA, and C < 100 - numA keeps the sum at or below 99. For example, "35
		// ÷ 5 + C" allows C from 1 to 92.
		int numC = Random.Range(1, 100 - numA);
		
		divisionA = numA * numB;
		divisionB = numB;
		divisionC = numC;
	}
	/**
	 * 乘除混合  除法-减法1
	 * */
	public void DivAndSub_1()
	{
		int numA = Random.Range(2, 10);
		int numB = Random.Range(2, 10);
		// C is below the quotient numA, so the difference is at least 1.
		int numC = Random.Range(1, numA);
		
		divisionA = numA * numB;
		divisionB = numB;
		divisionC = numC;
	}
	public void DivAndSub_2()
	{
		int numA = Random.Range(2, 10);
		int numB = Random.Range(2, 10);
		// divisionB ÷ divisionC equals numA, and numC is at least numA. For example, 6 and 4 give
		// "C - 24 ÷ 4" with C from 6 to 99.
		int numC = Random.Range(numA, 100);
		
		divisionA = numC;
		divisionB = numA * numB;
		divisionC = numB;
	}
	/**
	 * 乘除混合  增加括号的运算
	 * */
	//加括号 乘法 减法
	public void MulAndParentheses_1()
	{
		int numA = Random.Range(2, 10);
		int numB = Random.Range(10, 100);
		// numC is 1-9 below numB, so the bracket is between 1 and 9; numB = 40 allows C from 31 to
		// 39.
		int numC = Random.Range(numB - 9, numB);
		
		divisionA = numA;
		divisionB = numB;
		divisionC = numC;
	}
	
	//除法 减法 乘法
	public void DivAndParentheses_2()
	{
		int numA,numB;
		int chu = Random.Range(2, 10);
		int cheng = Random.Range(2, 10);
		numA = Random.Range(chu*cheng+1, 100);
		// numA - numB is always chu * cheng, so the bracket divided by chu gives cheng. For
		// example, 3 and 4 with numA = 20 give numB = 8.
		numB = numA - chu * cheng;
		divisionA = numA;
		divisionB = numB;
		divisionC = chu;
	}
	//除法 减法 除法
	public void DivMulAndParentheses_3()
	{
		int numA,numB,numC;
		int chu = Random.Range(2, 10);
		
		numB = Random.Range(10, 100);
		numC = Random.Range(numB - 9, numB);
		// The dividend is chu times the bracket, so the answer is chu; 4 with 50 and 47 gives 12 ÷
		// 3.
		numA = chu * (numB - numC);
		
		divisionA = numA;
		divisionB = numB;
		divisionC = numC;
	}
	
	//除法 括号 加法
	public void DivMulAndParentheses_4()
	{
		int numA,numB,numC;
		int chu = Random.Range(2, 10);
		
		numB = Random.Range(2, 6);
		// numC stops below 10 - numB, so numB + numC is at most 9; numB = 5 allows numC from 2 to
		// 4.
		numC = Random.Range(2, 10-numB);
		numA = chu * (numB + numC);
		
		divisionA = numA;
		divisionB = numB;
		divisionC = numC;
	}
	/**
	 * 加余数
	 * */
	public void DivAddRemainder()
	{
		int numA,numB;
		int result;
		int yushu = Random.Range(3, 10);
		numB = Random.Range(3, 10);
		// result stays below yushu, so the remainder is smaller than the divisor. The divisor goes
		// to divisionB and the quotient numB to divisionC: 5, 4 and 3 give 23.
		result = Random.Range(1, yushu);
		numA = yushu*numB+result;
		
		divisionA = numA;
		divisionB = yushu;
		divisionC = numB;
	}
	/**
	 * 万以内的加减法
	 * */
	public void TenThousandAdd()
	{
		int numA,numB;
		numA = Random.Range(1, 99);
		// numB < 100 - numA, so after scaling by 100 the sum is at most 9900.
		numB = Random.Range(1, 100 - numA);
		divisionA = numA*100;
		divisionB = numB*100;
	}
	public void TenThousandSub()
	{
		int numA,numB;
		numA = Random.Range(5, 100);
		// numB < numA, so the difference is a positive multiple of 100.
		numB = Random.Range(1, numA);
		divisionA = numA*100;
		divisionB = numB*100;
	}
}
