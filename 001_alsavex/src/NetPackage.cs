using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
/// <summary>
/// A request envelope with a type code, a command and a JSON body. Only JsonData is serialized, not
/// Type or PacketCommand.
/// </summary>
public class NetPackage
{
    public int PacketCommand { get; set; } //包类型

    public int Type;
    public JObject JsonData;

    /// <summary>
    /// json 数据包
    /// </summary>
    /// <param name="type">0请求易名服务器 1数据请求 2用户登录 3获取推荐商品 4查找社区和商品(首页顶部推荐) 5查找推荐商品 6获取商品详情
    /// 7获取商品分类 8通过分类获取商品 9搜索商品，10添加购物车 11获取购物车中的数据 12删除购物车中数据 13获取影音内容 14获取影音内容列表 15上传头像
    /// 16获取支付宝支付信息 17查询卡信息 18订单评价 19朋友圈24小时动态详情，21朋友圈参与的活动列表 22朋友圈标签列表 23最新的活动列表 24活动详情</param>
    public NetPackage(int type)
    {
        Type = type;
        JsonData = new JObject();
    }

    public string PacketJsonString
    {
        get
        {
            return JsonConvert.SerializeObject(JsonData);
        }
    }

    /// <summary>
    /// This differs from NetExecute.CheckParam: whitespace-only input is kept here, and only null
    /// or empty becomes a space.
    /// </summary>
    public string CheckParam(string param)
    {
        if (string.IsNullOrEmpty(param))
        {
            return " ";
        }
        else
        {
            return param;
        }
    }

}
