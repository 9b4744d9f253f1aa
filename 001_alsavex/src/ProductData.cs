/*
 * Holds product-related server data in shared static lists and reports request outcomes through
 * static events. Each private OnHandle method takes a DataEventArgs whose datalist entries are
 * JSON arrays of strings. The status handlers look only at the last element of the first array and
 * use it to choose a success or a failure event. The list handlers empty their list, rebuild it
 * row by row through each record class's Create method, and then raise one notification. Each
 * event group has a Clear method that removes all of its subscribers at once.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using CFDL;
using Newtonsoft.Json;
using ZZDLL;
public class ProductData : IDataEntry
{
    /// <summary>
    /// Each list is cleared and refilled in place by its handler, never replaced, so a reference
    /// taken earlier shows the new rows once the matching event fires.
    /// </summary>
    public static List<CheckAttentionInfo> CheckAttentionList = new List<CheckAttentionInfo>();

    public static List<CommentInfo> CommentList = new List<CommentInfo>();

    public static List<OtherChoicesInfo> OtherChoicesList = new List<OtherChoicesInfo>();

    public static List<GeographicalAreaInfo> GeographicalAreaList = new List<GeographicalAreaInfo>();

    public static void Initialize()
    {

    }
    /// <summary>
    /// ascii转换成字符串
    /// </summary>
    /// <param name="asciiCode"></param>
    /// <returns></returns>
    public static String AsciiToString(int asciiCode)
    {
        // Only 0 to 255 is accepted. ASCIIEncoding decodes bytes above 127 as "?", so 65 gives "A"
        // while 200 gives "?". Any other value throws a plain Exception.
        if (asciiCode >= 0 && asciiCode <= 255)
        {
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            byte[] byteArray = new byte[] { (byte)asciiCode };
            string strCharacter = asciiEncoding.GetString(byteArray);
            return (strCharacter);
        }
        else
        {
            throw new Exception("ASCII Code is not valid.");
        }
    }

    public static event Action OnAddShoppingCartSuccessed;
    public static event Action<string> OnAddShoppingCartFailed;
    public static void ClearAddShoppingCart()
    {
        // Only code inside ProductData can assign null to these events. Doing so drops every
        // subscriber, which stops a handler that was added twice from firing twice.
        OnAddShoppingCartSuccessed = null;
        OnAddShoppingCartFailed = null;
    }

    /// <summary>
    /// 创建添加购物车
    /// </summary>
    /// <param name="data"></param>
    private static void OnHandleAddShoppingCart(DataEventArgs data)
    {
        // Only the first JSON array is read, and its last element carries the outcome: non-empty
        // text goes to the failure event as the message, and zero-length text counts as success.
        var result = JsonConvert.DeserializeObject<List<string>>(data.datalist[0]);
        if (result[result.Count - 1].Length > 0)
        {
            // The null checks let the handler run when nobody has subscribed.
            if (OnAddShoppingCartFailed != null) OnAddShoppingCartFailed(result[result.Count - 1]);
        }
        else
        {
            if (OnAddShoppingCartSuccessed != null) OnAddShoppingCartSuccessed();
        }
    }

    public static event Action OnCheckShoppingCartSuccessed;
    public static event Action<string> OnCheckShoppingCartFailed;
    public static void ClearCheckShoppingCart()
    {
        OnCheckShoppingCartSuccessed = null;
        OnCheckShoppingCartFailed = null;
    }

    /// <summary>
    /// 核实库存
    /// </summary>
    /// <param name="data"></param>
    private static void OnHandleCheckShoppingCart(DataEventArgs data)
    {
        var result = JsonConvert.DeserializeObject<List<string>>(data.datalist[0]);
        // Unlike the add-to-cart handler, this one parses the last element as an integer. For
        // example, "3" raises OnCheckShoppingCartFailed("3"), while 0 or a negative number counts
        // as success. Non-numeric text makes int.Parse throw before either event fires.
        if (int.Parse(result[result.Count - 1]) > 0)
        {
            if (OnCheckShoppingCartFailed != null) OnCheckShoppingCartFailed(result[result.Count - 1]);
        }
        else
        {
            if (OnCheckShoppingCartSuccessed != null) OnCheckShoppingCartSuccessed();
        }
    }

    public static event Action OnAddAttentionSuccessed;
    public static event Action<string> OnAddAttentionFailed;
    public static void ClearAddAttention()
    {
        OnAddAttentionSuccessed = null;
        OnAddAttentionFailed = null;
    }

    /// <summary>
    /// 加入关注
    /// </summary>
    /// <param name="data"></param>
    private static void OnHandleAddAttention(DataEventArgs data)
    {
        var result = JsonConvert.DeserializeObject<List<string>>(data.datalist[0]);
        // The rule is the same as for the stock check: a positive number in the last element fails
        // and is passed on as its text, while 0 or less succeeds.
        if (int.Parse(result[result.Count - 1]) > 0)
        {
            if (OnAddAttentionFailed != null) OnAddAttentionFailed(result[result.Count - 1]);
        }
        else
        {
            if (OnAddAttentionSuccessed != null) OnAddAttentionSuccessed();
        }
    }

    public static event Action OnCheckAttentionListEvent;
    public static void ClearCheckAttentionList()
    {
        OnCheckAttentionListEvent = null;
    }

    /// <summary>
    /// 同步关注列表
    /// </summary>
    /// <param name="data"></param>
    private static void OnHandleCheckAttentionList(DataEventArgs data)
    {
        // The list is emptied first, so when datalist is null the list ends up empty and the event
        // below still fires.
        CheckAttentionList.Clear();
        if (data.datalist != null)
        {
            // data.count bounds the loop. Rows that Create rejects as null or too short are
            // skipped without stopping the loop.
            for (int idx = 0; idx < data.count; idx++)
            {
                var result = JsonConvert.DeserializeObject<List<string>>(data.datalist[idx]);
                var info = CheckAttentionInfo.Create(result);
                if (info != null)
                {
                    CheckAttentionList.Add(info);
                }
            }
        }
        // Raised once after the whole batch, not once per row.
        if (OnCheckAttentionListEvent != null) OnCheckAttentionListEvent();
    }

    public static event Action OnCommentListEvent;
    public static void ClearCommentList()
    {
        OnCommentListEvent = null;
    }

    /// <summary>
    /// 同步商品评论列表
    /// </summary>
    /// <param name="data"></param>
    private static void OnHandleCommentList(DataEventArgs data)
    {
        // The rebuild follows the attention-list pattern, with each row handed to
        // CommentInfo.Create.
        CommentList.Clear();
        if (data.datalist != null)
        {
            for (int idx = 0; idx < data.count; idx++)
            {
                var result = JsonConvert.DeserializeObject<List<string>>(data.datalist[idx]);
                var info = CommentInfo.Create(result);
                if (info != null)
                {
                    CommentList.Add(info);
                }
            }
        }
        if (OnCommentListEvent != null) OnCommentListEvent();
    }

    public static event Action OnOtherChoicesListEvent;
    public static void ClearOtherChoicesList()
    {
        OnOtherChoicesListEvent = null;
    }

    /// <summary>
    /// 同步商品选装配件列表
    /// </summary>
    /// <param name="data"></param>
    private static void OnHandleOtherChoicesList(DataEventArgs data)
    {
        // The rebuild follows the same pattern, using OtherChoicesInfo.Create for each row.
        OtherChoicesList.Clear();
        if (data.datalist != null)
        {
            for (int idx = 0; idx < data.count; idx++)
            {
                var result = JsonConvert.DeserializeObject<List<string>>(data.datalist[idx]);
                var info = OtherChoicesInfo.Create(result);
                if (info != null)
                {
                    OtherChoicesList.Add(info);
                }
            }
        }
        if (OnOtherChoicesListEvent != null) OnOtherChoicesListEvent();
    }

    public static event Action OnCreateOrderSuccessed;
    public static event Action<string> OnCreateOrderFailed;
    public static void ClearCreateOrder()
    {
        OnCreateOrderSuccessed = null;
        OnCreateOrderFailed = null;
    }

    /// <summary>
    /// 创建订单
    /// </summary>
    /// <param name="data"></param>
    private static void OnHandleCreateOrder(DataEventArgs data)
    {
        var result = JsonConvert.DeserializeObject<List<string>>(data.datalist[0]);
        // The order result uses the integer rule: a positive last element raises
        // OnCreateOrderFailed with that text, and anything 0 or below raises
        // OnCreateOrderSuccessed.
        if (int.Parse(result[result.Count - 1]) > 0)
        {
            if (OnCreateOrderFailed != null) OnCreateOrderFailed(result[result.Count - 1]);
        }
        else
        {
            if (OnCreateOrderSuccessed != null) OnCreateOrderSuccessed();
        }
    }

    public static event Action OnGeographicalAreaListEvent;
    public static void ClearGeographicalAreaList()
    {
        OnGeographicalAreaListEvent = null;
    }

    /// <summary>
    /// 同步地域列表
    /// </summary>
    /// <param name="data"></param>
    private static void OnHandleGeographicalAreaList(DataEventArgs data)
    {
        // GeographicalAreaInfo.Create needs at least ten entries per row, so shorter rows are left
        // out of the rebuilt list.
        GeographicalAreaList.Clear();
        if (data.datalist != null)
        {
            for (int idx = 0; idx < data.count; idx++)
            {
                var result = JsonConvert.DeserializeObject<List<string>>(data.datalist[idx]);
                var info = GeographicalAreaInfo.Create(result);
                if (info != null)
                {
                    GeographicalAreaList.Add(info);
                }
            }
        }
        if (OnGeographicalAreaListEvent != null) OnGeographicalAreaListEvent();
    }
}
