/*
 * Keeps the remembered logins in PlayerPrefs and the current login data in a proxy registered as
 * "AccountProxy". The key "playerscount" holds n, and for each index from 1 to n, PrefsCfg_Key[0],
 * [1], [2] and [3] followed by the index hold the URL-escaped name, a password, a remember flag
 * and the MD5 password. GetPlayerInfo loads those entries into a dictionary keyed by name, and
 * SavePlayerInfo writes the dictionary back from index 1. LoginData is edited in place,
 * SaveOldData snapshots it into OldData, and ResetLoginData puts a copy of that snapshot back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ElteNo.CBase;
using LitJson;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Text.RegularExpressions;
using System.Text;
using System.Linq;
using System.Reflection;
namespace BririBex
{
    public class RALREVANAccount
    {
        private string _username;
        private string _psw;
        private string _md5psw;
        private int _rmpwd;

        public RALREVANAccount()
        {
            _username = string.Empty;
            _psw = string.Empty;
            _md5psw = string.Empty;
            _rmpwd = 1;
        }

        /// <summary>
        /// Arguments are stored as given, so a null name or password stays null instead of the
        /// empty string the fields start with.
        /// </summary>
        public RALREVANAccount(string name, string pwd, string md5)
        {
            _username = string.Empty;
            _psw = string.Empty;
            _md5psw = string.Empty;
            _rmpwd = 1;
            _username = name;
            _psw = pwd;
            _md5psw = md5;
        }

        public string UserName
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }
        }

        public string MD5PWD
        {
            get
            {
                return _md5psw;
            }
            set
            {
                _md5psw = value;
            }
        }

        public string PSW
        {
            get
            {
                return _psw;
            }
            set
            {
                _psw = value;
            }
        }
    }

    public class RALREVANAccountPController : Proxy
    {
        public const string NAME = "AccountProxy";
        private Dictionary<string, RALREVANAccount> _accounts;
        private LoginData _logindata;
        private LoginData _oldData;
        public string externUerName;
        public string externUserPwd;

        public RALREVANAccountPController()
            : base("AccountProxy")
        {
            externUerName = string.Empty;
            externUserPwd = string.Empty;
            _accounts = new Dictionary<string, RALREVANAccount>();
            _logindata = new LoginData();
            _oldData = new LoginData();
        }

        /// <summary>
        /// Loads every stored entry into the dictionary and leaves the last entry's name, remember
        /// flag and MD5 password in the ref arguments. pwd is never read from PlayerPrefs, so every
        /// account built here gets the caller's pwd.
        /// </summary>
        public bool GetPlayerInfo(ref string username, ref string pwd, ref string md5psw, ref int rm_pwd)
        {
            var num = 0;
            if (PlayerPrefs.HasKey("playerscount"))
            {
                num = PlayerPrefs.GetInt("playerscount");
            }
            // With no count key, or a count of 0, the dictionary is left as it was and the ref
            // arguments keep the caller's values.
            if (num != 0)
            {
                _accounts.Clear();
                for (var index = 1; index <= num; ++index)
                {
                    // A key missing at one index leaves the value read for an earlier index, or
                    // the caller's value, so that entry reuses it.
                    if (PlayerPrefs.HasKey(RALREVANConstant.PrefsCfg_Key[0] + index))
                    {
                        username = PlayerPrefs.GetString(RALREVANConstant.PrefsCfg_Key[0] + index);
                    }
                    if (PlayerPrefs.HasKey(RALREVANConstant.PrefsCfg_Key[2] + index))
                    {
                        rm_pwd = PlayerPrefs.GetInt(RALREVANConstant.PrefsCfg_Key[2] + index);
                    }
                    if (PlayerPrefs.HasKey(RALREVANConstant.PrefsCfg_Key[3] + index))
                    {
                        md5psw = PlayerPrefs.GetString(RALREVANConstant.PrefsCfg_Key[3] + index);
                    }
                    // SavePlayerInfo saves names URL-escaped, so they are unescaped here before
                    // becoming keys. Two entries with the same unescaped name make Add throw.
                    username = WWW.UnEscapeURL(username);
                    var account = new RALREVANAccount(username, pwd, md5psw);
                    _accounts.Add(username, account);
                }
            }
            return !string.IsNullOrEmpty(username);
        }

        /// <summary>
        /// Runs the same loading loop without outputs, but it also reads the password key [1] into
        /// each account. The remember flag is read and dropped.
        /// </summary>
        public void GetPlayerInfo()
        {
            var num = 0;
            if (PlayerPrefs.HasKey("playerscount"))
            {
                num = PlayerPrefs.GetInt("playerscount");
            }
            if (num != 0)
            {
                _accounts.Clear();
                var strName = string.Empty;
                var strPSW = string.Empty;
                var md5psw = string.Empty;
                for (var index = 1; index <= num; ++index)
                {
                    if (PlayerPrefs.HasKey(RALREVANConstant.PrefsCfg_Key[0] + index))
                    {
                        strName = PlayerPrefs.GetString(RALREVANConstant.PrefsCfg_Key[0] + index);
                    }
                    if (PlayerPrefs.HasKey(RALREVANConstant.PrefsCfg_Key[1] + index))
                    {
                        strPSW = PlayerPrefs.GetString(RALREVANConstant.PrefsCfg_Key[1] + index);
                    }
                    if (PlayerPrefs.HasKey(RALREVANConstant.PrefsCfg_Key[2] + index))
                    {
                        PlayerPrefs.GetInt(RALREVANConstant.PrefsCfg_Key[2] + index);
                    }
                    if (PlayerPrefs.HasKey(RALREVANConstant.PrefsCfg_Key[3] + index))
                    {
                        md5psw = PlayerPrefs.GetString(RALREVANConstant.PrefsCfg_Key[3] + index);
                    }
                    strName = WWW.UnEscapeURL(strName);
                    var account = new RALREVANAccount(strName, strPSW, md5psw);
                    _accounts.Add(strName, account);
                }
            }
        }

        /// <summary>
        /// Removes username and adds it back so it is written last. With accounts A, B and C,
        /// saving B writes A and C to indices 1 and 2 in the dictionary's enumeration order and B
        /// to index 3, with count 3.
        /// </summary>
        public void SavePlayerInfo(string username, string pwd, string md5psw)
        {
            if (_accounts.ContainsKey(username))
            {
                _accounts.Remove(username);
            }
            var ralrevanAccountList = new List<RALREVANAccount>(_accounts.Values);
            var account = new RALREVANAccount(username, pwd, md5psw);
            _accounts.Add(username, account);
            ralrevanAccountList.Add(account);
            var keyIndex = 0;
            var str = string.Empty;
            foreach (var ralrevanAccount in ralrevanAccountList)
            {
                ++keyIndex;
                str = WWW.EscapeURL(ralrevanAccount.UserName);
                // Only the escaped name, a remember flag of 1 and the MD5 password are written.
                // Key [1] and the plain password are not.
                PlayerPrefs.SetString(RALREVANConstant.PrefsCfg_Key[0] + keyIndex, str);
                PlayerPrefs.SetInt(RALREVANConstant.PrefsCfg_Key[2] + keyIndex, 1);
                PlayerPrefs.SetString(RALREVANConstant.PrefsCfg_Key[3] + keyIndex, ralrevanAccount.MD5PWD);
            }
            PlayerPrefs.SetInt("playerscount", keyIndex);
            PlayerPrefs.Save();
            // LoginData is a property returning the same object, so setting username updates
            // _logindata. SaveOldData then stores a separate copy of it in _oldData.
            var loginData = LoginData;
            loginData.username = username;
            SaveOldData();
        }

        /// <summary>
        /// Writes the dictionary back in the same layout as the method above, without adding or
        /// moving any account.
        /// </summary>
        public void SavePlayerInfo()
        {
            var ralrevanAccountList = new List<RALREVANAccount>(_accounts.Values);
            var keyIndex = 0;
            var str = string.Empty;
            foreach (var ralrevanAccount in ralrevanAccountList)
            {
                ++keyIndex;
                str = WWW.EscapeURL(ralrevanAccount.UserName);
                PlayerPrefs.SetString(RALREVANConstant.PrefsCfg_Key[0] + keyIndex, str);
                PlayerPrefs.SetInt(RALREVANConstant.PrefsCfg_Key[2] + keyIndex, 1);
                PlayerPrefs.SetString(RALREVANConstant.PrefsCfg_Key[3] + keyIndex, ralrevanAccount.MD5PWD);
            }
            PlayerPrefs.SetInt("playerscount", keyIndex);
            PlayerPrefs.Save();
        }

        public LoginData LoginData
        {
            get
            {
                return _logindata;
            }
        }

        public LoginData OldData
        {
            get
            {
                return _oldData;
            }
        }

        /// <summary>
        /// This copies the field values into a new object, so later edits to LoginData do not
        /// change OldData.
        /// </summary>
        public void SaveOldData()
        {
            _oldData = CopyLoginData(_logindata);
        }

        /// <summary>
        /// Restores a fresh copy of the snapshot, so OldData stays unchanged for a later reset.
        /// Before any SaveOldData, it restores a copy of the LoginData made in the constructor.
        /// </summary>
        public void ResetLoginData()
        {
            _logindata = CopyLoginData(_oldData);
        }

        /// <summary>
        /// Builds the copy field by field through reflection, private fields included. A field
        /// holding a reference ends up pointing at the same object in both source and copy.
        /// </summary>
        private static LoginData CopyLoginData(LoginData source)
        {
            var copy = new LoginData();
            foreach (var field in typeof(LoginData).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                field.SetValue(copy, field.GetValue(source));
            }
            return copy;
        }

        public Dictionary<string, RALREVANAccount> Accounts
        {
            get
            {
                // Reloads from PlayerPrefs on every read. Whenever a count is stored, unsaved
                // changes to the dictionary are replaced by the stored entries.
                GetPlayerInfo();
                return _accounts;
            }
        }
    }
}
