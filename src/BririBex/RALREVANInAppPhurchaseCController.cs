/*
 * Processes a comma-separated purchase result. A first field of "1" with a long receipt starts
 * server-side verification, "0" shows an error alert unless its code is "2" or "4", and "2" or "-"
 * just dismiss the overlay. Verification runs as a coroutine on Main.instance. It posts the
 * receipt, user id and product id to a configured URL, stores the returned gold or diamond value,
 * builds a reward message and sends refresh notifications. Network errors and a "2" reply go
 * through FailedRetry, which reschedules verification with a rising attempt count. Close hides the
 * 'StoreProxyInAppPhurchase' loading and mask entries after a short delay.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class RALREVANInAppPhurchaseCController : SimpleCommand
    {
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            string receipt = notification.Body as string;
            // "-" means there is no result to process, so only the overlay is dismissed.
            if (receipt != "-")
            {
                string[] param = receipt.Split(new char[]
                {
                    ','
                });
                string text = param[0];
                if (text != null)
                {
                    if (text != "0")
                    {
                        if (text != "1")
                        {
                            if (text != "2")
                            {
                                // A first field other than "0", "1" or "2" returns without closing
                                // the overlay.
                                return;
                            }
                            Close();
                        }
                        else if (!string.IsNullOrEmpty(param[1]) && param[1].Length > 50)
                        {
                            // Verification needs field 1, the receipt, to be longer than 50
                            // characters. Fields 2 and 3 carry time and product id, and the first
                            // attempt is count 1 with no delay.
                            Main.instance.StartCoroutine(CheckPayment(param[1], param[2], param[3], 1, 0f));
                        }
                        else
                        {
                            Close();
                        }
                    }
                    else
                    {
                        // For a failure, codes "2" and "4" in field 1 dismiss quietly. Any other
                        // code shows field 2 in an error alert whose action is Close.
                        if (param[1] == "2" || param[1] == "4")
                        {
                            Close();
                            return;
                        }
                        SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("110074"), RALREVANTextManager.Instance.GetByID("110075", new object[]
                        {
                            param[2]
                        }), RALREVANTextManager.Instance.GetByID("110076"), new Action(Close)));
                        return;
                    }
                }
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Runs one verification attempt after waiting sec seconds. count is the attempt number
        /// handed to FailedRetry when the request errors or the server answers "2".
        /// </summary>
        private IEnumerator CheckPayment(string receipt, string time, string productID, int count, float sec)
        {
            yield return new WaitForSeconds(sec);
            RALREVANPlayerPController player = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;

            WWWForm form = new WWWForm();
            form.AddField("receipt", receipt);
            form.AddField("userid", player.MyInfo.UserID);
            form.AddField("productid", productID);
            string url = RALREVANAssetsManager.Instance.SvrConfig[100100012U].url;
            Debug.Log("url:" + url + "     productID:" + productID);
            WWW w = new WWW(url: url, form: form);
            yield return w;
            if (w.error == null)
            {
                int txt = 0;
                // The first character is the status. The rest is a comma list in which index 2 is
                // the amount shown, 3 the value stored, 4 the currency type, 8 to 11 gift amounts
                // and 12 an optional gift name.
                string state = w.text.Substring(0, 1);
                if (state.Equals("1"))
                {
                    string content = w.text.Substring(1);
                    ElteNo.CBase.SupportClient.on_cz_ok(w.text);
                    string[] ret = content.Split(new char[]
                    {
                        ','
                    });
                    txt = Convert.ToInt32(ret[2]);
                    int gold = int.Parse(ret[3]);
                    // The stored balance and the result alert depend on SSWYUILoading reporting
                    // the 'StoreProxyInAppPhurchase' entry. The refresh notifications after this
                    // block are sent either way.
                    if (SSWYUILoading.Instance.Have("StoreProxyInAppPhurchase"))
                    {
                        int type = int.Parse(ret[4]);
                        // Gift fields are treated as present when there are more than 8 entries,
                        // and the loop then reads indexes 8 to 11.
                        bool isAward = ret.Length > 8 ? true : false;
                        List<string> giftsName = new List<string>();
                        List<string> giftsCount = new List<string>();
                        if (isAward)
                        {
                            int giftType = 0;
                            for (int i = 8; i < 12; i++)
                            {
                                int giftAmount = Convert.ToInt32(ret[i]);
                                if (giftAmount > 0)
                                {
                                    giftsCount.Add(ret[i]);
                                    // giftType advances on every index, so each position keeps its
                                    // own label even when earlier amounts are zero. For example,
                                    // ret[8]="0" and ret[9]="5" add only "5", labelled with text
                                    // 110109.
                                    switch (giftType)
                                    {
                                        case 0:
                                            giftsName.Add(RALREVANTextManager.Instance.GetByID("110108"));
                                            break;
                                        case 1:
                                            giftsName.Add(RALREVANTextManager.Instance.GetByID("110109"));
                                            break;
                                        case 2:
                                            giftsName.Add(RALREVANTextManager.Instance.GetByID("110112"));
                                            break;
                                        case 3:
                                            giftsName.Add(RALREVANTextManager.Instance.GetByID("110110"));
                                            break;
                                        case 4:
                                            giftsName.Add(RALREVANTextManager.Instance.GetByID("110111"));
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                ++giftType;
                            }

                            // A non-empty 13th field is added as a gift name with an empty count.
                            if (ret.Length == 13 && ret[12] != string.Empty)
                            {
                                giftsName.Add(ret[12]);
                                giftsCount.Add(string.Empty);
                            }
                        }
                        string typeName = string.Empty;
                        // Type 0 stores the value as money; any other type stores it as diamonds.
                        if (type == 0)
                        {
                            ElteNo.CBase.MyTableInfo.setAllMoney(gold);
                            typeName = RALREVANTextManager.Instance.GetByID("110108");
                        }
                        else
                        {
                            typeName = RALREVANTextManager.Instance.GetByID("110112");
                            ElteNo.CBase.MyTableInfo.setDiamond(gold);
                        }
                        string message = string.Empty;
                        if (isAward)
                        {
                            // Only the first two gifts reach the message. If gift fields are
                            // present but all zero, the message stays empty.
                            if (giftsName.Count == 1)
                            {
                                message = RALREVANTextManager.Instance.GetByID("110106", SSWYUnitConvert.TransformTextUnit(txt), typeName, giftsCount[0], giftsName[0]);
                            }
                            else if (giftsName.Count >= 2)
                            {
                                message = RALREVANTextManager.Instance.GetByID("110107", SSWYUnitConvert.TransformTextUnit(txt), typeName, giftsCount[0], giftsName[0], giftsCount[1], giftsName[1]);
                            }
                        }
                        else
                        {
                            message = RALREVANTextManager.Instance.GetByID("110113", SSWYUnitConvert.TransformTextUnit(txt), typeName);
                        }

                        SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), message, RALREVANTextManager.Instance.GetByID("260007"), new Action(Close)));
                    }

                    SendNotification("update role info", null, null);
                    SendNotification("FriendLobbyMediatorupdatefriendpagediamonds", null, null);
                }
                else if (state.Equals("2"))
                {
                    FailedRetry(receipt, time, productID, count);
                }
                else
                {
                    // Any status other than "1" or "2" closes without retrying.
                    Close();
                }
            }
            else
            {
                FailedRetry(receipt, time, productID, count);
            }
        }

        /// <summary>
        /// Traced by attempt number: a failed attempt 1 starts attempt 2 at once. A failed attempt
        /// 2 closes the overlay and starts attempt 3 at once. Failures of attempts 3 to 7 each
        /// schedule the next attempt after 300 seconds, and a failed attempt 8 schedules nothing.
        /// </summary>
        private void FailedRetry(string receipt, string time, string productID, int count)
        {
            if (count <= 7)
            {
                float sec = 0f;
                if (count == 2)
                {
                    Close();
                }
                if (count > 2)
                {
                    sec = 300f;
                }
                Main.instance.StartCoroutine(CheckPayment(receipt, time, productID, count + 1, sec));
            }
        }

        /// <summary>
        /// The hide is deferred through Main.instance because a SimpleCommand is not a
        /// MonoBehaviour and cannot start coroutines itself.
        /// </summary>
        private void Close()
        {
            Main.instance.StartCoroutine(DelayClose());
        }

        private IEnumerator DelayClose()
        {
            yield return new WaitForSeconds(0.1f);
            SSWYUILoading.Instance.Hide("StoreProxyInAppPhurchase");
            SSWYUIMask.Instance.UnLock("StoreProxyInAppPhurchase");
        }
    }
}
