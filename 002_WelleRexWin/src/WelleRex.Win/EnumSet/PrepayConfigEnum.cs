/*
 * Prepay settings with explicit values 0 to 2: Deduction, Income and Customer.
 */
namespace WelleRex
{
    public enum PrepayConfigEnum
    {
        Deduction = 0,
        Income = 1,
        Customer = 2,
    }
}
