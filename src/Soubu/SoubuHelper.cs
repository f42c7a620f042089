/*
 * Validates an 18-character resident ID number and reports the first rule it breaks as a message.
 * VIdCardNo tests, in order: blank input, length, characters, region code, birth date, and then
 * the weighted check digit. An empty message means the number is valid.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Soubu.Helper
{
    public class SoubuHelper
    {
        //省份代码，身份证号的前两位
        private static readonly string[] provinceCodes = { "11", "12", "13", "14", "15", "21", "22", "23", "31", "32", "33", "34", "35", "36", "37", "41", "42", "43", "44", "45", "46", "50", "51", "52", "53", "54", "61", "62", "63", "64", "65", "71", "81", "82" };

        //前17位的加权因子
        private static readonly int[] weights = { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };

        //校验码，按加权和除以11的余数取
        private const string checkCodes = "10X98765432";

        //按GB 11643-1999校验18位居民身份证号，不通过时message为原因
        public bool VIdCardNo(string idCardNo, out string message)
        {
            message = string.Empty;
            DateTime birthday;
            // The checks form an else-if chain, so only the first failing rule sets message and
            // later rules are not evaluated. A lowercase 'x' in the last place passes both the
            // character test and the check-digit comparison, because each upper-cases it first.
            if (string.IsNullOrWhiteSpace(idCardNo))
            {
                message = "身份证号为空";
            }
            else if (idCardNo.Length != 18)
            {
                message = "身份证号长度错误";
            }
            else if (!idCardNo.Take(17).All(c => c >= '0' && c <= '9') || "0123456789X".IndexOf(char.ToUpperInvariant(idCardNo[17])) < 0)
            {
                message = "身份证号含有非法字符";
            }
            else if (!provinceCodes.Contains(idCardNo.Substring(0, 2)))
            {
                message = "身份证号地区码错误";
            }
            else if (!DateTime.TryParseExact(idCardNo.Substring(6, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out birthday) || birthday > DateTime.Today)
            {
                // Reached when characters 7 to 14 are not a real yyyyMMdd date, such as 19490230,
                // or when they name a day after today; a birthday of today passes.
                message = "身份证号出生日期错误";
            }
            else if (checkCodes[Enumerable.Range(0, 17).Sum(i => (idCardNo[i] - '0') * weights[i]) % 11] != char.ToUpperInvariant(idCardNo[17]))
            {
                // Worked example for 11010519491231002X: the 17 digits times their weights sum to
                // 167. Then 167 % 11 = 2, and checkCodes[2] is 'X', which matches the last
                // character.
                message = "身份证号校验码错误";
            }
            // An empty message is the only success signal, so any new rule must set a non-empty
            // message.
            return message == string.Empty;
        }
    }
}
