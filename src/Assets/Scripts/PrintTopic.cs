/*
 * Builds the text of arithmetic and unit-conversion exercises. CreateTopicInfo makes a fresh
 * VolumeUtils, then for each question calls CallTheCorrespondingMethod, which maps a topic index
 * to a generator. Each generator asks VolumeUtils to draw numbers, reads its properties straight
 * back and writes one question string into topicArray, which the loop appends. Mixed topics choose
 * a sub-generator with Unity's integer Random.Range, whose upper bound is exclusive. The
 * generators and the loop communicate only through the topicArray field and the shared VolumeUtils
 * instance.
 */
using UnityEngine;

/// <summary>
/// Print topic.
/// 打印题目
/// </summary>
public class PrintTopic {

    private string topics = ""; // 整体的题目
    /// <summary>
    /// Overwritten by whichever generator runs. If none runs, it keeps its previous value, which is
    /// null before the first question.
    /// </summary>
    private string topicArray; // 存储每道数学题
    private VolumeUtils add; // 出题工具类

    /// <summary>
    /// Creates the topic info.
    /// </summary>
    /// <returns>The topic info.</returns>
    /// <param name="index">Index.</param>
    /// <param name="num">Number.</param>
    public string CreateTopicInfo(int index, int num)
    {
        // A new VolumeUtils and an emptied topics on every call keep numbers and text from an
        // earlier set from leaking into this one.
        add = new VolumeUtils();
        topics = "";
        for (int i = 0; i < num; i++)
        {
            // 随机生成每道题
            CallTheCorrespondingMethod(index);
            // Every question, including the last, ends in ';', so num = 3 gives "q1;q2;q3;" and
            // num = 0 gives "". An index with no case leaves topicArray as it was, so the previous
            // question is repeated, or just ";" when topicArray is still null.
            topics += topicArray + ";";
        }
        return topics;
    }

    private void CallTheCorrespondingMethod(int titleIndex)
    {
        // The handled indices are not contiguous: 0-7, 10-12, 20-22, 30-31, 40-41, 50-54 and
        // 100-105. Any other value falls to default and writes nothing.
        switch (titleIndex)
        {
            case 0: //整十数加减整十数 不进位加法
                DontCarryAdd();
                break;
            case 1: //整十数加减整十数 进位加法
                CarryAdd();
                break;
            case 2: //整十数加减整十数 不退位减法
                DontBorrowSub();
                break;
            case 3: //整十数加减整十数 退位减法
                BorrowSub();
                break;
            case 4: //整十数加减整十数 连加与连减
                ContinuousAddAndSub();
                break;
            case 5: //介绍的一道加减混合
                IntroduceAHybrid();
                break;
            case 6: //模仿介绍的一道加减混合 增加括号
                MyAddAndSubParenthesis();
                break;
            case 7: //单元综合练习题 加减
                DanYuanLianxi();
                break;
            case 10: //乘法单元练习之一
                Multiplication_I();
                break;
            case 11: //乘法单元练习之一 增加加减混合的运算
                Multiplication_AddAndSub();
                break;
            case 12: //乘法单元综合练习题（加减乘）
                ChengFaDanYuanLianXi_1();
                break;
            case 20: //乘法单元练习之二
                Multiplication_II();
                break;
            case 21: //乘法单元练习之二 增加
                Multiplication_II_AddAndSub();
                break;
            case 22: //乘法单元综合练习题（加减乘）
                ChengFaDanYuanLianXi_2();
                break;
            case 100: //期末模拟题 口算部分之一
                FinalExamOne();
                break;
            case 30: //长度单位相邻之间的互化  厘米和米
                MetersAndCentimeters();
                break;
            case 31: //时间单位相邻之间的互化 时和分
                HoursAndMinutes();
                break;
            case 104: //质量单位相邻之间的互化 千克和克
                KilogramsAndGrams();
                break;
            case 101: //除法单元练习之一 结合乘法口诀，除法口诀求商
                Division_I();
                break;
            case 40: //除法单元练习之二 7,8,9乘除口诀
                Division_II();
                break;
            case 41: //除法单元综合练习题 乘法1、2产生+除法1、2产生
                // Random.Range(0, 2) returns 0 or 1, so each division unit is chosen half the
                // time.
                if (Random.Range(0, 2) > 0)
                {
                    Division_I();
                }
                else
                {
                    Division_II();
                }
                break;
            case 50: //四则混合运算 整十整百的加法和减法
                JiaJianHunHe();
                break;
            case 51: //四则混合运算 乘法和除法
                ChengChuHunHe();
                break;
            case 52: //四则混合运算 乘除和加减
                ChengChuJiaJian();
                break;
            case 53: //四则混合运算 括号的产生
                KuoHaoHunHe();
                break;
            case 54: //多步运算（四则混合运算）
                HunHeYunSuan();
                break;
            case 102: //除法单元综合练习题 加余数
                Remainder();
                break;
            case 103: //万以内加减法
                TenThousand();
                break;
            case 105: //期末模拟题 口算部分之二
                FinalExamTwo();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 产生随机的重量单位相邻之间的互化  千克和克
    /// </summary>
    void KilogramsAndGrams()
    {
        int kilogram = Random.Range(2, 10);
        // Random.Range(-5, 6) gives -5 to 5, so gram stays within 500 of kilogram * 1000 in steps
        // of 100. For example, kilogram = 3 with -2 gives "2800克(    )3千克", and 0 makes both sides
        // equal.
        int gram = kilogram * 1000 + Random.Range(-5, 6) * 100;
        // luan is 1 or 2 and decides which unit is written first.
        int luan = Random.Range(1, 3);
        if (luan == 1)
        {
            topicArray = gram + "克" + "(    )" + kilogram + "千克";
        }
        else
        {
            topicArray = kilogram + "千克" + "(    )" + gram + "克";
        }
    }

    /// <summary>
    /// 产生随机的长度单位相邻之间的互化
    /// </summary>
    void MetersAndCentimeters()
    {
        int meter = Random.Range(1, 10);
        // meter (1-9) and centimeter (1-99) are drawn independently of each other.
        int centimeter = Random.Range(1, 100);
        int luan = Random.Range(1, 3);
        if (luan == 1)
        {
            topicArray = meter + "米" + "(    )" + centimeter + "厘米";
        }
        else
        {
            topicArray = centimeter + "厘米" + "(    )" + meter + "米";
        }
    }

    /// <summary>
    /// 产生随机的时间单位相邻之间的互化
    /// </summary>
    void HoursAndMinutes()
    {
        int hours = Random.Range(1, 4);
        // hours is 1-3, minutes is a multiple of 5 from 5 to 25, and min is 1-99. One side of the
        // blank is hours plus minutes, the other minutes only.
        int minutes = 5 * Random.Range(1, 6);
        int min = Random.Range(1, 100);
        int luan = Random.Range(1, 3);
        if (luan == 1)
        {
            topicArray = hours + "时" + minutes + "分" + "(    )" + min + "分";
        }
        else
        {
            topicArray = min + "分" + "(    )" + hours + "时" + minutes + "分";
        }
    }

    #region 加减法单元练习
    /// <summary>
    /// 整十整百之间的加法（不进位）
    /// </summary>
    private void DontCarryAdd()
    {
        // The VolumeUtils call must run before the properties are read; otherwise the previous
        // question's numbers would be printed again.
        add.DontCarryAdd();
        topicArray = add.numA + " + " + add.numB + " =";
    }

    private void CarryAdd()
    {
        add.CarryAdd();
        topicArray = add.numA + " + " + add.numB + " =";
    }

    private void DontBorrowSub()
    {
        add.DontBorrowSubtract();
        topicArray = add.numA + " - " + add.numB + " =";
    }
    private void BorrowSub()
    {
        add.BorrowSubtract();
        topicArray = add.numA + " - " + add.numB + " =";
    }
    private void ContinuousAddAndSub()
    {
        // Equal chance of a chained addition or a chained subtraction.
        int a = Random.Range(0, 2);
        if (a > 0)
        {
            ContinuousAdd();
        }
        else
        {
            ContinuousSub();
        }
    }
    private void ContinuousAdd()
    {
        add.ContinuousAdd();
        topicArray = add.numA + " + " + add.numB + " + " + add.numC + " =";
    }
    private void ContinuousSub()
    {
        add.ContinuousSub();
        topicArray = add.numA + " - " + add.numB + " - " + add.numC + " =";
    }
    private void IntroduceAHybrid()
    {
        int a = Random.Range(0, 2);
        if (a > 0)
        {
            Introduce_1();
        }
        else
        {
            Introduce_2();
        }
    }
    private void Introduce_1()
    {
        add.IntroduceAHybrid_I();
        topicArray = add.numA + " + " + add.numB + " - " + add.numC + " =";
    }
    private void Introduce_2()
    {
        add.IntroduceAHybrid_II();
        topicArray = add.numA + " - " + add.numB + " + " + add.numC + " =";
    }

    private void MyAddAndSubParenthesis()
    {
        int a = Random.Range(0, 3);
        switch (a)
        {
            case 0:
                Parenthesis_1();
                break;
            case 1:
                Parenthesis_2();
                break;
            case 2:
                Parenthesis_3();
                break;
            default:
                break;
        }
    }

    private void Parenthesis_1()
    {
        // Reuses ContinuousSub's numbers, where numA is drawn above numB + numC. For example, with
        // 15 and 20, numA is 36-98 and the answer is 1-63.
        add.ContinuousSub();
        topicArray = add.numA + " - (" + add.numB + " + " + add.numC + " ) =";
    }
    private void Parenthesis_2()
    {
        // Because numB ≥ numC and numA ≥ numB - numC, neither the bracket nor the result is
        // negative. For example, C = 20 and B = 50 allow A from 30 to 99.
        add.AddAndSubParenthesis_I();
        topicArray = add.numA + " - ( " + add.numB + " - " + add.numC + " ) =";
    }
    private void Parenthesis_3()
    {
        // Reorders IntroduceAHybrid_II's values as C + (A - B). There numB < numA and numC < 100 -
        // (numA - numB), so the answer stays at most 99.
        add.IntroduceAHybrid_II();
        topicArray = add.numC + " + ( " + add.numA + " - " + add.numB + " ) =";
    }
    #endregion
    /// <summary>
    /// 加减单元综合练习产生题目
    /// </summary>
    private void DanYuanLianxi()
    {
        // Range(1, 12) yields 1-11, one value per case, so default is never reached.
        int a = Random.Range(1, 12);
        switch (a)
        {
            case 1: //整十数加减整十数 不进位加法
                DontCarryAdd();
                break;
            case 2: //整十数加减整十数 进位加法
                CarryAdd();
                break;
            case 3: //整十数加减整十数 不退位减法
                DontBorrowSub();
                break;
            case 4: //整十数加减整十数 退位减法
                BorrowSub();
                break;
            case 5: //整十数加减整十数 偶数加法
                ContinuousAdd();
                break;
            case 6: //整十数加减整十数 偶数减法
                ContinuousSub();
                break;
            case 7: //介绍的一道加减混合 第一种
                Introduce_1();
                break;
            case 8: //介绍的一道加减混合 第二种
                Introduce_2();
                break;
            case 9: //模仿介绍的一道加减混合 增加括号 ( A - ( B + C ) = )
                Parenthesis_1();
                break;
            case 10: //模仿介绍的一道加减混合 增加括号 ( A - ( B - C ) = )
                Parenthesis_2();
                break;
            case 11: //模仿介绍的一道加减混合 增加括号 ( C + ( A - B ) = )
                Parenthesis_3();
                break;
            default:
                break;
        }
    }
    #region 乘法单元之一
    /// <summary>
    /// 乘法单元之一
    /// </summary>
    private void Multiplication_I()
    {
        add.MultiplicationOne();
        topicArray = add.multiplicationA + " × " + add.multiplicationB + " =";
    }
    /// <summary>
    /// 乘法单元练习之一（加减混合）
    /// </summary>
    private void Multiplication_AddAndSub()
    {
        int a = Random.Range(0, 2);
        if (a > 0)
        {
            MultiplicationAddAndSub_1();
        }
        else
        {
            MultiplicationAddAndSub_2();
        }
    }
    /// <summary>
    /// 单元之一（扩展）
    /// </summary>
    private void MultiplicationAddAndSub_1()
    {
        add.MultiplicationAndAddOne();
        topicArray = add.multiplicationA + " × " + add.multiplicationB + " + " + add.multiplicationC + " =";
    }
    /// <summary>
    /// 单元之一（扩展）
    /// </summary>
    private void MultiplicationAddAndSub_2()
    {
        add.MultiplicationAndSubOne();
        // Puts the larger operand first so the answer is not negative. With 3, 4 and 20 this
        // prints "20 - 3 × 4 ="; with C = 5 it prints "3 × 4 - 5 =".
        if (add.multiplicationC >= add.multiplicationB * add.multiplicationA)
        {
            topicArray = add.multiplicationC + " - " + add.multiplicationA + " × " + add.multiplicationB + " =";
        }
        else
        {
            topicArray = add.multiplicationA + " × " + add.multiplicationB + " - " + add.multiplicationC + " =";
        }
    }

    /**
	 * 乘法单元综合练习之一（加减乘）
	 * */
    void ChengFaDanYuanLianXi_1()
    {
        // Range(1, 4) yields 1-3, each a different unit-one question type.
        int a = Random.Range(1, 4);
        switch (a)
        {
            case 1:
                Multiplication_I();
                break;
            case 2:
                MultiplicationAddAndSub_1();
                break;
            case 3:
                MultiplicationAddAndSub_2();
                break;
        }
    }
    #endregion
    #region 乘法单元之二
    /// <summary>
    /// 乘法单元之二
    /// </summary>
    void Multiplication_II()
    {
        add.MultiplicationTwo();
        topicArray = add.multiplicationA + " × " + add.multiplicationB + " =";
    }
    /// <summary>
    /// 乘法单元之二（加减混合）
    /// </summary>
    void Multiplication_II_AddAndSub()
    {
        int a = Random.Range(0, 2);
        if (a > 0)
        {
            MultiplicationII_AddAndSub_1();
        }
        else
        {
            MultiplicationII_AddAndSub_2();
        }
    }
    /// <summary>
    /// 单元练习之二（扩展）
    /// </summary>
    private void MultiplicationII_AddAndSub_1()
    {
        add.MultiplicationAndAddTwo();
        topicArray = add.multiplicationA + " × " + add.multiplicationB + " + " + add.multiplicationC + " =";
    }
    /// <summary>
    /// 单元练习之二（扩展）
    /// </summary>
    private void MultiplicationII_AddAndSub_2()
    {
        add.MultiplicationAndSubTwo();
        // Same ordering rule as MultiplicationAddAndSub_2, but the first factor comes from 7-9.
        if (add.multiplicationC >= add.multiplicationB * add.multiplicationA)
        {
            topicArray = add.multiplicationC + " - " + add.multiplicationA + " × " + add.multiplicationB + " =";
        }
        else
        {
            topicArray = add.multiplicationA + " × " + add.multiplicationB + " - " + add.multiplicationC + " =";
        }
    }
    void ChengFaDanYuanLianXi_2()
    {
        int a = Random.Range(1, 4);
        switch (a)
        {
            case 1:
                Multiplication_II();
                break;
            case 2:
                MultiplicationII_AddAndSub_1();
                break;
            case 3:
                MultiplicationII_AddAndSub_2();
                break;
        }
    }
    #endregion
    /// <summary>
    /// 期末模拟题 口算部分之一
    /// </summary>
    void FinalExamOne()
    {
        // Range(1, 18) yields 1-17, covering every listed case equally often.
        int titleItem = Random.Range(1, 18);
        switch (titleItem)
        {
            case 1: //不进位加法
                DontCarryAdd();
                break;
            case 2: //进位加法
                CarryAdd();
                break;
            case 3: //不退位减法
                DontBorrowSub();
                break;
            case 4: //退位减法
                BorrowSub();
                break;
            case 5: //整十数偶数加法
                ContinuousAdd();
                break;
            case 6: //整十数偶数减法
                ContinuousSub();
                break;
            case 7: //加减混合1
                Introduce_1();
                break;
            case 8: //加减混合2
                Introduce_2();
                break;
            case 9: //括号混合1
                Parenthesis_1();
                break;
            case 10: //括号混合2
                Parenthesis_2();
                break;
            case 11: //括号混合3
                Parenthesis_3();
                break;
            case 12: //乘法单元1
                Multiplication_I();
                break;
            case 13: //乘法单元1扩展（加）
                MultiplicationAddAndSub_1();
                break;
            case 14: //乘法单元1扩展（减）
                MultiplicationAddAndSub_2();
                break;
            case 15: //乘法单元2
                Multiplication_II();
                break;
            case 16: //乘法单元2扩展（加）
                MultiplicationII_AddAndSub_1();
                break;
            case 17: //乘法单元2扩展（减）
                MultiplicationII_AddAndSub_2();
                break;
            default:
                break;
        }
    }
    #region 乘除法的单元
    #region 除法单元之一
    /// <summary>
    /// 除法单元之一
    /// </summary>
    void Division_I()
    {
        // a == 1 comes up one time in three and gives a multiplication question instead. Otherwise
        // the question is an exact division such as "12 ÷ 4 =".
        int a = Random.Range(1, 4);
        if (a == 1)
        {
            Multiplication_I();
        }
        else
        {
            add.UseMultiplicationGetValueOne();
            topicArray = add.divisionA + " ÷ " + add.divisionB + " =";
        }
    }
    #endregion
    #region 除法单元之二
    /// <summary>
    /// 除法单元之二
    /// </summary>
    void Division_II()
    {
        // Same one-in-three split as Division_I, using the 7, 8 and 9 tables.
        int a = Random.Range(1, 4);
        if (a == 1)
        {
            Multiplication_II();
        }
        else
        {
            add.UseMultiplicationGetValueTwo();
            topicArray = add.divisionA + " ÷ " + add.divisionB + " =";
        }
    }

    #endregion
    #endregion
    /// <summary>
    /// 四则混合运算 整十整百的加法和减法
    /// </summary>
    void JiaJianHunHe()
    {
        // Each of the three generators chosen here picks its own variant in turn, so every variant
        // has a smaller share than its branch.
        int a = Random.Range(1, 4);
        switch (a)
        {
            case 1:
                ContinuousAddAndSub();
                break;
            case 2:
                IntroduceAHybrid();
                break;
            case 3:
                MyAddAndSubParenthesis();
                break;
            default:
                break;
        }
    }


    #region 四则混合运算
    void ChengChuHunHe()
    {
        int a = Random.Range(1, 5);
        switch (a)
        {
            case 1:
                add.MulAndDiv_1();
                // VolumeUtils caps the third factor so the whole product is at most 99; for
                // example, 4 × 5 allows 1-4.
                topicArray = add.divisionA + " × " + add.divisionB + " × " + add.divisionC + " =";
                break;
            case 2:
                add.MulAndDiv_2();
                // divisionA is built as A * B * C, so the chain divides exactly: "24 ÷ 4 ÷ 2 ="
                // gives 3.
                topicArray = add.divisionA + " ÷ " + add.divisionB + " ÷ " + add.divisionC + " =";
                break;
            case 3:
                add.MulAndDiv_3();
                // divisionC is a divisor of divisionA * divisionB, so "3 × 5 ÷ 3 =" gives 5.
                topicArray = add.divisionA + " × " + add.divisionB + " ÷ " + add.divisionC + " =";
                break;
            case 4:
                add.MulAndDiv_4();
                // Uses the same layout as case 1, but MulAndDiv_4 stores the product numA * numB
                // in divisionA, so 2, 3 and 4 print "6 × 3 × 4 =".
                topicArray = add.divisionA + " × " + add.divisionB + " × " + add.divisionC + " =";
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 四则混合运算 乘除和加减
    /// </summary>
    void ChengChuJiaJian()
    {
        // Range(1, 7) yields 1-6, one value per case.
        int a = Random.Range(1, 7);
        switch (a)
        {
            case 1:
                {
                    add.MulAndAdd();
                    topicArray = add.divisionA + " × " + add.divisionB + " + " + add.divisionC + " =";
                    break;
                }
            case 2:
                {
                    add.MulAndSub_1();
                    topicArray = add.divisionA + " × " + add.divisionB + " - " + add.divisionC + " =";
                    break;
                }
            case 3:
                {
                    add.MulAndSub_2();
                    // MulAndSub_2 stores the minuend first and draws it at least as large as the
                    // product, so the answer is not negative.
                    topicArray = add.divisionA + " - " + add.divisionB + " × " + add.divisionC + " =";
                    break;
                }
            case 4:
                {
                    add.DivAndAdd();
                    topicArray = add.divisionA + " ÷ " + add.divisionB + " + " + add.divisionC + " =";
                    break;
                }
            case 5:
                {
                    add.DivAndSub_1();
                    topicArray = add.divisionA + " ÷ " + add.divisionB + " - " + add.divisionC + " =";
                    break;
                }
            case 6:
                {
                    add.DivAndSub_2();
                    // divisionB ÷ divisionC equals numA, and divisionA was drawn at least that
                    // large.
                    topicArray = add.divisionA + " - " + add.divisionB + " ÷ " + add.divisionC + " =";
                    break;
                }
            default:
                break;

        }
    }
    /// <summary>
    /// 四则混合运算， 括号的产生
    /// </summary>
    void KuoHaoHunHe()
    {
        int a = Random.Range(1, 5);
        switch (a)
        {
            case 1:
                {
                    add.MulAndParentheses_1();
                    // VolumeUtils keeps B - C between 1 and 9, so the product stays a one-digit
                    // table fact.
                    topicArray = add.divisionA + " × ( " + add.divisionB + " - " + add.divisionC + " ) =";
                    break;
                }
            case 2:
                {
                    add.DivAndParentheses_2();
                    // divisionA - divisionB equals chu * cheng in VolumeUtils, so the bracket
                    // divides exactly by divisionC.
                    topicArray = "( " + add.divisionA + " - " + add.divisionB + ") ÷ " + add.divisionC + " =";
                    break;
                }
            case 3:
                {
                    add.DivMulAndParentheses_3();
                    // divisionA was built as chu times the bracket, so the quotient is chu.
                    topicArray = add.divisionA + " ÷ ( " + add.divisionB + " - " + add.divisionC + " ) =";
                    break;
                }
            case 4:
                {
                    add.DivMulAndParentheses_4();
                    // Same exact-division rule as case 3, with the bracket being a sum of at most
                    // 9.
                    topicArray = add.divisionA + " ÷ ( " + add.divisionB + " + " + add.divisionC + ") =";
                    break;
                }
            default:
                break;
        }
    }
    /// <summary>
    /// 多步运算（四则混合运算）
    /// </summary>
    void HunHeYunSuan()
    {
        // Delegates to the four mixed-operation generators, each of which picks its own variant.
        int a = Random.Range(1, 5);
        switch (a)
        {
            case 1: //加减法
                JiaJianHunHe();
                break;
            case 2: //乘法除法
                ChengChuHunHe();
                break;
            case 3: //乘法除法加法减法
                ChengChuJiaJian();
                break;
            case 4: //括号的运算
                KuoHaoHunHe();
                break;
            default:
                break;

        }
    }
    #endregion

    /// <summary>
    /// 除法单元综合联系题（加余数）
    /// </summary>
    void Remainder()
    {
        add.DivAddRemainder();
        // The remainder is left for the answer, and divisionC already holds the quotient: "23 ÷ 5
        // = 4......" has remainder 3.
        topicArray = add.divisionA + " ÷ " + add.divisionB + " = " + add.divisionC + "......";
    }

    /// <summary>
    /// 整十整百之间的加减运算
    /// </summary>
    void TenThousand()
    {
        // Equal chance of adding or subtracting whole hundreds.
        int luan = Random.Range(1, 3);
        if (luan == 1)
        {
            add.TenThousandAdd();
            topicArray = add.divisionA + " + " + add.divisionB + " =";
        }
        else
        {
            add.TenThousandSub();
            topicArray = add.divisionA + " - " + add.divisionB + " =";
            // Logs the subtrahend to the Unity console on every subtraction question.
            Debug.Log("add.divisionB =" + add.divisionB);
        }
    }

    /// <summary>
    /// 期末模拟题 口算部分之二
    /// </summary>
    void FinalExamTwo()
    {
        // Range(1, 9) yields 1-8, one value per case.
        int titleItem = Random.Range(1, 9);
        switch (titleItem)
        {
            case 1: //除法单元之一
                Division_I();
                break;
            case 2: //除法单元之二
                Division_II();
                break;
            case 3: //四则混合运算 加法和减法
                JiaJianHunHe();
                break;
            case 4: //四则混合运算 乘法和除法
                ChengChuHunHe();
                break;
            case 5: //四则混合运算 乘法、除法、加法、减法
                ChengChuJiaJian();
                break;
            case 6: //四则混合运算 括号的产生
                KuoHaoHunHe();
                break;
            case 7: //除法余数
                Remainder();
                break;
            case 8: //万以内的加减法
                TenThousand();
                break;
            default:
                break;
        }

    }
}
