/*
 * Axis of a record detail row; as a number, X is 0 and Y is 1.
 */
namespace Zalvotia.Ics.SteelBar.Nums;

public enum SteelBarRecordDetailDirection
{
    X,
    Y
}
