/*
 * Extension helpers for unwrapping exceptions, formatting CsvHelper read errors, checking a
 * 13-digit ID checksum, lenient number parsing and MD5 hex hashing. Each method stands alone. The
 * parsers and the ID check catch failures and return 0 or false instead of throwing.
 */
using CsvHelper;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace LORLEVEX
{
    public static class Utiltiy
    {
        public static Exception GetInnermostException(this Exception e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            // Follows the InnerException chain to its end, so an exception with no inner one
            // returns itself.
            while (e.InnerException != null)
                e = e.InnerException;
            return e;
        }

        public static string GetCsvExceptionInfo(this CsvHelper.CsvHelperException ex)
        {
            string ExceptionInfo = "";
            if (ex != null)
            {
                // A null exception, or one without a reading context, yields an empty string
                // rather than null.
                if (ex.ReadingContext != null)
                {
                    ExceptionInfo = ExceptionInfo + "Error in Row : " + ex.ReadingContext.Row + " | " + Environment.NewLine;
                    ExceptionInfo = ExceptionInfo + "Error in index : " + ex.ReadingContext.CurrentIndex + " | " + Environment.NewLine;
                    ExceptionInfo = ExceptionInfo + "Error Message : " + ex.GetBaseException().Message + " | " + Environment.NewLine;
                    ExceptionInfo = ExceptionInfo + "Error in Data Row : " + ex.ReadingContext.RawRecord + " | " + Environment.NewLine;
                }

            }
            return ExceptionInfo;
        }

        public static bool IsValidCheckPersonID(this string pid)
        {
            try
            {
                char[] pidArray = pid.ToCharArray();
                // A person ID is exactly 13 digits.
                if (pidArray.Length != 13 || !pidArray.All(char.IsAsciiDigit))
                {
                    return false;
                }
                int total = 0;
                int weight = 13;
                int remainder = 0;
                int lastDigit = 0;
                // Weights run 13 down to 2 over the first 12 digits; e.g. 1234567890121 sums to
                // 352, 352 % 11 = 0, and (11 - 0) % 10 = 1 matches the last digit.
                for (int i = 0; i < (pidArray.Length - 1); i++)
                {
                    int digit = 0;
                    int.TryParse(pidArray[i].ToString(), out digit);
                    total = total + (digit * weight);
                    weight = weight - 1;
                }
                remainder = total % 11;
                // The % 10 folds 11 - remainder into one digit: remainder 0 gives 1 and remainder
                // 1 gives 0.
                int lastNumber = (11 - remainder) % 10;
                int.TryParse(pidArray[12].ToString(), out lastDigit);
                if (lastNumber != lastDigit)
                {
                    //invalid
                    return false;
                }
                //valid
                return true;

            }
            catch (Exception)
            {
                // A null pid fails at ToCharArray and lands here as false.
                return false;
            }
        }

        public static int IsConvertToInt(this string data)
        {
            try
            {
                int numb = 0;
                // Failed, null or out-of-range input leaves numb at 0, so a real 0 and a bad value
                // return the same result.
                int.TryParse(data, out numb);
                return numb;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static decimal IsConvertToDecimal(this string data)
        {
            try
            {
                decimal numb = new decimal();
                // Uses the current culture's decimal separator; unparsable text gives 0.
                decimal.TryParse(data, out numb);
                return numb;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static string HashStringWithMD5(this string data)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Hashes the UTF-8 bytes; null input throws.
                byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(data);
                byte[] hash = md5.ComputeHash(inputBytes);

                // Convert the byte array to hexadecimal string
                StringBuilder hex = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    // Two lowercase hex characters per byte, so the 16-byte MD5 digest becomes a
                    // 32-character string.
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
