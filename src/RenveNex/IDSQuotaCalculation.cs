/*
 * Turns the used and maximum storage quota kept in the signed-in user's personal settings into
 * display strings and a usage percentage. Each method reads both values through
 * PersonalSettingsConfigurationReaderWriter with Credentials.userID, treats the NoFileorKey marker
 * as zero, and formats byte counts with CalculateProperSize. getUsagePercentage and getMenuCaption
 * also set the shared static bQuotaExceeded flag, so whichever of them ran last decides its value.
 */
using System;
using System.Linq;
using RenveNex;

namespace RenveNex
{
    public class IDSQuotaCalculation
    {

        /// <summary>
        /// Static, so it is shared by all instances: it is set true when the rounded usage reaches
        /// 100% and reset to false below that, and it keeps its last value between calls.
        /// </summary>
        public static bool bQuotaExceeded = false;

        public string GetUsedQuota()
        {
            string sUsedQuota = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetUsedQuota(Credentials.userID);
            if (sUsedQuota == "NoFileorKey")
            {
                sUsedQuota = "0.0 B";
            }
            else
            {
                // One decimal place, so 1610612736 bytes gives "1.5 GB".
                sUsedQuota = CalculateProperSize(Convert.ToDouble(sUsedQuota), 1);
            }
            return sUsedQuota;
        }

        public string GetMaxQuota()
        {
            string sMaxQuota = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetMaxQuota(Credentials.userID);
            if (sMaxQuota == "NoFileorKey")
            {
                sMaxQuota = "0.0 B";
            }
            else
            {
                sMaxQuota = CalculateProperSize(Convert.ToDouble(sMaxQuota), 1);
            }
            return sMaxQuota;
        }
        /// <summary>
        /// Returns true with no condition, so GetQuotaSummary always appends " Upgrade".
        /// </summary>
        private bool IsAccountUpgradable()
        {
            return true;

        }

        /// <summary>
        /// For 536870912 bytes used of 2147483648 the result is "512.0 MB out of 2.0 GB Upgrade".
        /// </summary>
        public string GetQuotaSummary()
        {
            if (IsAccountUpgradable())
            {
                return GetUsedQuota() + " out of " + GetMaxQuota() + " Upgrade";
            }

            else
            {
                return GetUsedQuota() + " out of " + GetMaxQuota();
            }
        }

        public int getUsagePercentage()
        {

            double usedQuota, maxQuota;
            int percentage = 0;
            // Each quota is read once to test for the marker and read again to parse it.
            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetUsedQuota(Credentials.userID) == "NoFileorKey")
            {
                usedQuota = 0.0;
            }
            else
            {
                usedQuota = Convert.ToDouble(ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetUsedQuota(Credentials.userID));
            }
            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetMaxQuota(Credentials.userID) == "NoFileorKey")
            {
                maxQuota = 0.0;
            }
            else
            {
                maxQuota = Convert.ToDouble(ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetMaxQuota(Credentials.userID));
            }
            // If either quota is zero the result is 0%, which also keeps the division away from a
            // zero maximum.
            if (maxQuota != 0 && usedQuota != 0)
            {
                // Convert.ToInt16 rounds to the nearest whole number, with ties going to even. For
                // example, 536870912 of 2147483648 is 25.0, which gives 25, while 12.5 becomes 12.
                percentage = Convert.ToInt16((usedQuota / maxQuota) * 100);
               
            }
            else
            {
                percentage = 0;
            }
            if (percentage >= 100)
            {
                bQuotaExceeded = true;
                percentage = 100;
            }
            else
                // Bug 9997: Quota Used should be <=100%
                bQuotaExceeded = false;
            return percentage;
        }


        public string getMenuCaption()
        {
            double usedQuota, maxQuota;
            //------------Fetch Value from file----------------------------

            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetUsedQuota(Credentials.userID) == "NoFileorKey")
            {
                usedQuota = 0.0;
            }
            else
            {
                usedQuota = Convert.ToDouble(ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetUsedQuota(Credentials.userID));
            }
            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetMaxQuota(Credentials.userID) == "NoFileorKey")
            {
                maxQuota = 0.0;
            }
            else
            {
                maxQuota = Convert.ToDouble(ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetMaxQuota(Credentials.userID));
            }
            int bytesInPer;
            if (maxQuota != 0 && usedQuota != 0)
            {
                bytesInPer = Convert.ToInt16((usedQuota / maxQuota) * 100);
              
            }
            else
            {
                bytesInPer = 0;
            }

            // With no maximum the caption is empty and the flag update below is skipped, so
            // bQuotaExceeded keeps its earlier value.
            if (maxQuota == 0.0)
            {
                return "";
            }
            if (bytesInPer >= 100)
            {
                bQuotaExceeded = true;
                bytesInPer = 100;
            }
            else
                // Bug 9997: Quota Used should be <=100%
                bQuotaExceeded = false;	

            string maxQuotaString = CalculateProperSize(maxQuota, 1);
            string usedQuotaString = CalculateProperSize(usedQuota, 1);
            string quotaSummary;
           
            string strAccountType = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetAccountType(Credentials.userID);
            // An account type of "Y" leaves off the ": Upgrade" suffix, and any other value keeps
            // it. For example, 25% of a 2 GB maximum gives "25% of 2.0 GB used : Upgrade".
            if (strAccountType == "Y")
            {
                quotaSummary=(bytesInPer).ToString() + "% of " + maxQuotaString + " used";
          
            }  
            else
            {    
                quotaSummary = (bytesInPer).ToString() + "% of " + maxQuotaString + " used : Upgrade";
            }
            
            return quotaSummary;
       }

        public string getQuotaUsage()
        {
            double usedQuota, maxQuota;
            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetUsedQuota(Credentials.userID) == "NoFileorKey")
            {
                usedQuota = 0.0;
            }
            else
            {
                usedQuota = Convert.ToDouble(ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetUsedQuota(Credentials.userID));
            }
            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetMaxQuota(Credentials.userID) == "NoFileorKey")
            {
                maxQuota = 0.0;
            }
            else
            {
                maxQuota = Convert.ToDouble(ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetMaxQuota(Credentials.userID));
            }

            // An absent or zero maximum gives an empty string even when usage is recorded.
            if (maxQuota == 0.0)
            {
                return "";
            }

            string maxQuotaString = CalculateProperSize(maxQuota, 1);
            // The used size gets two decimals and the maximum gets one, as in "1.25 GB of 5.0 GB".
            // This method never touches bQuotaExceeded.
            string usedQuotaString = CalculateProperSize(usedQuota, 2);

            string quotaUsage;
            
           
        
            quotaUsage = usedQuotaString + " of " + maxQuotaString;
 
            return quotaUsage;
        }

        /// <summary>
        /// Picks the largest binary unit that the value strictly exceeds and formats with the
        /// culture's "N" pattern, so group separators appear. Exactly 1024 stays in the bytes
        /// branch, showing as "1,024.0 bytes" under en-US with one decimal, while 1536 becomes "1.5
        /// KB".
        /// </summary>
        public static string CalculateProperSize(double bytes, int iDecimalVal)
        {
            if (bytes > 1073741824)
            {
                return (bytes / 1073741824).ToString("N" + iDecimalVal) + " GB";
            }

            if (bytes > 1048576)
            {
                return (bytes / 1048576).ToString("N" + iDecimalVal) + " MB";
            }

            if (bytes > 1024)
            {
                return (bytes / 1024).ToString("N" + iDecimalVal) + " KB";
            }

            if (bytes > 0)
            {
                return bytes.ToString("N" + iDecimalVal) + " bytes";
            }

            // Reached for zero, negative values and NaN, because every comparison above fails for
            // them. The text keeps one decimal whatever iDecimalVal is.
            return "0.0 bytes";
        }
    }
}
