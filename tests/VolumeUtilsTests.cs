using System;
using System.Linq;
using Xunit;

/// <summary>
/// 练习题所依靠的出题规则（VolumeUtils），每种规则出很多次题来检查
/// </summary>
public class VolumeUtilsTests
{
    private readonly VolumeUtils add = new VolumeUtils();

    /// <summary>
    /// Generators are random, so each rule is drawn 500 times; make() overwrites the shared fields
    /// and check() reads only that latest draw.
    /// </summary>
    private void Repeat(Action make, Action check)
    {
        for (int i = 0; i < 500; i++)
        {
            make();
            check();
        }
    }

    [Fact]
    public void AdditionCarriesOnlyWhenItShouldAndStaysBelowAHundred()
    {
        Repeat(add.DontCarryAdd, () =>
        {
            // Ones digits summing below 10 means no carry, e.g. 23 + 45 gives 3 + 5 = 8.
            Assert.True(add.numA % 10 + add.numB % 10 < 10);
            Assert.True(add.numA + add.numB < 100);
        });
        Repeat(add.CarryAdd, () =>
        {
            Assert.True(add.numA % 10 + add.numB % 10 >= 10);
            Assert.True(add.numA + add.numB < 100);
        });
    }

    [Fact]
    public void SubtractionBorrowsOnlyWhenItShouldAndStaysPositive()
    {
        Repeat(add.DontBorrowSubtract, () =>
        {
            // A larger ones digit on top means no borrow, e.g. 47 - 23.
            Assert.True(add.numA % 10 >= add.numB % 10);
            Assert.True(add.numA > add.numB);
        });
        Repeat(add.BorrowSubtract, () =>
        {
            Assert.True(add.numA % 10 < add.numB % 10);
            Assert.True(add.numA > add.numB);
        });
    }

    [Fact]
    public void ChainedAndMixedResultsStayWithinAHundred()
    {
        // InRange is inclusive, so zero and 100 both fail.
        Repeat(add.ContinuousAdd, () => Assert.InRange(add.numA + add.numB + add.numC, 1, 99));
        Repeat(add.ContinuousSub, () => Assert.InRange(add.numA - add.numB - add.numC, 1, 99));
        Repeat(add.IntroduceAHybrid_I, () => Assert.InRange(add.numA + add.numB - add.numC, 1, 99));
        Repeat(add.IntroduceAHybrid_II, () => Assert.InRange(add.numA - add.numB + add.numC, 1, 99));
        Repeat(add.MulAndDiv_1, () => Assert.InRange(add.divisionA * add.divisionB * add.divisionC, 1, 99));
        Repeat(add.MultiplicationAndAddTwo, () => Assert.InRange(add.multiplicationA * add.multiplicationB + add.multiplicationC, 1, 99));
    }

    [Fact]
    public void DivisionsComeOutExact()
    {
        Repeat(add.UseMultiplicationGetValueOne, () => Assert.Equal(0, add.divisionA % add.divisionB));
        Repeat(add.UseMultiplicationGetValueTwo, () => Assert.Equal(0, add.divisionA % add.divisionB));
        // 7、8、9 的口诀都出到
        Assert.Equal(new[] { 7, 8, 9 }, Enumerable.Range(0, 500).Select(i => { add.UseMultiplicationGetValueTwo(); return add.divisionB; }).Distinct().OrderBy(d => d));
        Repeat(add.MulAndDiv_2, () => Assert.Equal(0, add.divisionA % (add.divisionB * add.divisionC)));
        Repeat(add.MulAndDiv_3, () => Assert.Equal(0, add.divisionA * add.divisionB % add.divisionC));
        // The bracket is taken first, so its difference must divide evenly.
        Repeat(add.DivAndParentheses_2, () => Assert.Equal(0, (add.divisionA - add.divisionB) % add.divisionC));
        Repeat(add.DivMulAndParentheses_3, () => Assert.Equal(0, add.divisionA % (add.divisionB - add.divisionC)));
        Repeat(add.DivMulAndParentheses_4, () => Assert.Equal(0, add.divisionA % (add.divisionB + add.divisionC)));
    }

    [Fact]
    public void ARemainderIsBelowItsDivisorAndNotZero()
    {
        Repeat(add.DivAddRemainder, () =>
        {
            // Demanding at least 1 keeps exact divisions out, e.g. 17 / 5 leaves 2.
            Assert.InRange(add.divisionA % add.divisionB, 1, add.divisionB - 1);
            // divisionC holds the quotient, e.g. 3 for 17 / 5.
            Assert.Equal(add.divisionC, add.divisionA / add.divisionB);
        });
    }

    [Fact]
    public void TenThousandSumsAreWholeHundredsBelowTenThousand()
    {
        Repeat(add.TenThousandAdd, () =>
        {
            // Operands are assumed non-negative, so a zero sum means both are whole hundreds, e.g.
            // 1200 + 3400.
            Assert.Equal(0, add.divisionA % 100 + add.divisionB % 100);
            Assert.InRange(add.divisionA + add.divisionB, 200, 9999);
        });
        Repeat(add.TenThousandSub, () => Assert.InRange(add.divisionA - add.divisionB, 100, 9900));
    }
}
