/*
 * Writes bus lines (segments between two stops) through DA and checks input strings. After a
 * successful insert or update, addLine and updateLine reload the whole line list into
 * ProcessingROUTEClass.linelist, so pages reading that shared cache see the change. A failed write
 * leaves the cache as it was.
 */
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;
using System.Text.RegularExpressions;

namespace BusMapProject.BUS.BusinessLogic
{
    class ProcessingCENTERClass
    {
        //Ham cap nhat thong tin
        public static string updateLine(BUSLineDTO input)
        {

            DA d = new DA();
            if (d.UpdateLine(input))
            {
                ProcessingROUTEClass.linelist = ProcessingROUTEClass.loadLineall();
                return "Sucess";
            }
            else return "Fail";
        }
        //Them tuyen duong
        public static string addLine(BUSLineDTO input)
        {

            DA d = new DA();
            if (d.InsertLine(input))
            {
                ProcessingROUTEClass.linelist = ProcessingROUTEClass.loadLineall();
                return "Add line sucess";
            }
            else return "Add line fail";
        }
        //Cau lenh neu kiem tra so ky tu
        public static bool CheckInputValue(string input, int number)
        {
            // Returns true only when the input is longer than number; for example "abcd" with 4
            // gives false and with 3 gives true.
            if (input.Length > number)
                return true;
            return false;
        }
        public static bool isAlphabetic(string input)
        {
            // Accepts only ASCII letters and underscore with at least one character, so an empty
            // string, digits, spaces and accented Vietnamese letters fail.
            if (!Regex.IsMatch(input, "^([a-zA-Z_]+)$"))
                return false;
            return true;
        }
        public static bool isNumeric(string input)
        {
            // Only ASCII digits pass, so a sign, decimal point or empty string fails.
            if (!Regex.IsMatch(input, "^([0-9]+)$")) return false;
            return true;
        }
        public static bool isFull(string input)
        {
            if (input.Length == 0) return false;
            return true;
        }
    }
}
