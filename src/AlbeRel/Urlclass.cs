/*
 * Builds request strings for an api/index.php endpoint from a base address, a username and
 * password or a registration key, and an option suffix, storing each in URL before returning it;
 * passwords are first turned into a 32-character lowercase hex MD5 digest of their UTF-8 bytes.
 */
using System;
using System.Linq;
using System.Text;

namespace AlbeRel
{
    class Urlclass
    {
        public string URL;
        public string host = "";
        public string hosturl = "";


        /// <summary>
        /// Copies hosturl into URL and returns it, adding no path or query.
        /// </summary>
        public string urlConstruct()
        {
            URL = hosturl;
            return URL;
        }

        public string urlConstruct(string url, string username, string Passw, string option)
        {
            Passw = MD5Hash(Passw);
            URL = url + "api/index.php?vis_txtusername=" + username + "&vis_txtuserpass=" + Passw + option;
            Console.Write(url + "api/index.php?vis_txtusername=" + username + option);
            return URL;
        }

        public string urlregConstruct(string url, string regkey, string option)
        {
            URL = url + "api/index.php?vis_reg_key=" + regkey + option;
            // The echoed text leaves out the registration key.
            Console.Write(url + "api/index.php" + option);
            return URL;
        }

        public static string MD5Hash(string input)
        {
            StringBuilder sb = new StringBuilder();
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(new System.Text.UTF8Encoding().GetBytes(input));

            for (int i = 0; i < result.Length; i++)
            {
                //each result item as two hex digit
                sb.Append(result[i].ToString("x2"));
            }

            return sb.ToString();
        }
        public string urlOptions(string username, string Passw, string option)
        {
            Passw = MD5Hash(Passw);
            URL = "vis_txtusername=" + username + "&vis_txtuserpass=" + Passw + option;
            return URL;
        }
    }

}
