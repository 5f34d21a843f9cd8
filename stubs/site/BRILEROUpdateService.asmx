<%@ WebService Language="C#" Class="BRILEROUpdateService" %>
// Stand-in for the vendor's update service (served here by Debian's fastcgi-mono-server4 behind
// nginx). Map versions of known serials come from App_Data/serials.txt ("serial=mapVer");
// orders are a billing stand-in: unknown orders have no state, and only a test's own call to
// SetOrderState records one, unpaid ("未付款") or paid (its activation code).
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
public class BRILEROUpdateService : WebService
{
    private static readonly Dictionary<string, string> orders = new Dictionary<string, string>();

    [WebMethod]
    public string CheckVerInfo(string serial, ref string mapVer)
    {
        foreach (string line in File.ReadAllLines(Server.MapPath("~/App_Data/serials.txt")))
        {
            string[] pair = line.Split('=');
            if (pair.Length == 2 && pair[0].Trim() == serial)
            {
                mapVer = pair[1].Trim();
                return "";
            }
        }
        return "序列号" + serial + "不存在！";
    }

    /// <summary>"0" when the two versions are equal, "1" when the first is newer, "-1" when it is older.</summary>
    [WebMethod]
    public string GetNewCompareTwoMapVer(string mapVer, string webMapVer)
    {
        return Math.Sign(string.CompareOrdinal(mapVer, webMapVer)).ToString();
    }

    [WebMethod]
    public string GetB2COfOrderStateForOrderId(string orderNo)
    {
        lock (orders)
        {
            string state;
            return orders.TryGetValue(orderNo, out state) ? state : "";
        }
    }

    [WebMethod]
    public void SetOrderState(string orderNo, string state)
    {
        lock (orders)
        {
            orders[orderNo] = state;
        }
    }
}
