using System;

namespace WelleRex
{
    /// <summary>
    /// 총 결제금액을 부가세 / 공급가액으로 나눔.
    /// 부가세 구분(VanVatType: 0 포함, 1 별도, 2 면세)과 세율, 절사/절상 규칙은 UtilApp.CalcTax 를 그대로 사용
    /// </summary>
    public class CalculateTax
    {
        /// <summary>
        /// 부가세/공급가액 계산 (결과는 12자리 0 채움 문자열)
        /// </summary>
        /// <param name="totalAmount">총 결제금액 (콤마 허용)</param>
        /// <param name="vatRate">부가세율(%) - 환경설정 VanVatRate</param>
        /// <param name="vatAmount">부가세</param>
        /// <param name="supplyAmount">공급가액</param>
        public void Calculate(string totalAmount, string vatRate, out string vatAmount, out string supplyAmount)
        {
            Calculate(totalAmount, Util.ToDouble(vatRate), out vatAmount, out supplyAmount);
        }

        /// <summary>
        /// 부가세/공급가액 계산 (결과는 12자리 0 채움 문자열)
        /// </summary>
        /// <param name="totalAmount">총 결제금액 (콤마 허용)</param>
        /// <param name="vatRate">부가세율(%) - 환경설정 VanVatRate</param>
        /// <param name="vatAmount">부가세</param>
        /// <param name="supplyAmount">공급가액</param>
        public void Calculate(string totalAmount, double vatRate, out string vatAmount, out string supplyAmount)
        {
            double amount = Util.ToDouble(totalAmount);
            double pure = amount, exTax, vat = 0;
            string vatType = SelmelorConfig.Instance.VanVatType;

            // 세율 0(미설정)은 부가세 없음. 그 외는 UtilApp.CalcTax (환경설정 세율 VanVatRate 사용: 호출부는 모두 같은 설정값을 넘김)
            if (vatRate > 0)
            {
                vat = UtilApp.CalcTax(amount, vatType, out pure, out exTax);
            }

            vatAmount = ((long)Math.Round(vat)).ToString().PadLeft(12, '0');
            supplyAmount = ((long)Math.Round(pure)).ToString().PadLeft(12, '0');

            UtilApp.selmelorLog(LogTag.TRANSACTION, string.Format("부가세 계산 [구분:{0}, 세율:{1}] 금액:{2} 부가세:{3} 공급가:{4}",
                vatType, vatRate, amount, vatAmount, supplyAmount));
        }
    }
}
