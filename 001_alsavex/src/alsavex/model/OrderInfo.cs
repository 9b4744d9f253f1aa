/*
 * Builds order detail objects from server rows, each a JSON array of strings. Fifteen values are
 * read by position into the properties, in the order the properties are declared. The list
 * overload parses one such array per string and collects the rows that are long enough.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace alsavex.model
{
	public class OrderInfo
	{
        public string ORDERSTATUS { set; get; }//订单状态
		public string EXPRESS_COMPANY { set; get; }//物流公司
		public string EXPRESS_CODE { set; get; }//物流单号
		public string RECEIVE_ADDRESS { set; get; }//收货人地址
		public string RECEIVE_NAME { set; get; }//收货人姓名
		public string RECEIVE_PHONE { set; get; }//收货人电话
        public string RECEIVE_POSTCODE { set; get; }//收货人邮编
        public string ORDERCODE { set; get; }//订单号
        public string PAYTYPE { set; get; }//支付方式
        public string CREATETIME { set; get; }//下单时间
        public string INVOICE_USE { set; get; }//发票用途
        public string INVOICE_TITLE { set; get; }//发票抬头
        public string COUNTMONEY { set; get; }//商品金额
        public string COUPONMONEY { set; get; }//优惠券价格
        public string PAYMONEY { set; get; }//应付金额
        
		/// <summary>
		/// 创建对象
		/// </summary>
		public static OrderInfo Create(List<string> strList)
		{
            // At least fifteen entries (indices 0 to 14) are required; a row of 14 or fewer is
            // logged and returns null. Because fifteen are then guaranteed, every index check
            // below is true, and anything past index 14 is ignored.
            if (strList == null || strList.Count <= 14)
			{
				Android.Util.Log.Error("crate data array error", "");
				return null;
			}

			var item = new OrderInfo();

			int index = 0;

            // Positions map as follows. 0 is status; 1 and 2 are express company and code; 3 to 6
            // are receiver address, name, phone and postcode. 7 is order code, 8 pay type and 9
            // create time. 10 and 11 are invoice use and title; 12 to 14 are goods, coupon and
            // payable amounts.
            if (index < strList.Count)
            {
                item.ORDERSTATUS = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.EXPRESS_COMPANY = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.EXPRESS_CODE = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.RECEIVE_ADDRESS = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.RECEIVE_NAME = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.RECEIVE_PHONE = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.RECEIVE_POSTCODE = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.ORDERCODE = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.PAYTYPE = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.CREATETIME = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.INVOICE_USE = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.INVOICE_TITLE = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.COUNTMONEY = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.COUPONMONEY = strList[index];
            }
            index++;

            if (index < strList.Count)
            {
                item.PAYMONEY = strList[index];
            }
            index++;

			return item;
		}

		/// <summary>
		/// Starts at datalist_begin_index so leading strings can be skipped. Null input gives an
		/// empty list and short rows are dropped. A string that is not valid JSON makes JsonConvert
		/// throw, so rows already parsed are not returned.
		/// </summary>
		public static List<OrderInfo> Create(string[] strs, int datalist_begin_index = 0)
		{
			var data = new List<OrderInfo>();
			if (strs == null)
			{
				return data;
			}

			for (int i = datalist_begin_index; i < strs.Length; i++)
			{
				var item = Create(JsonConvert.DeserializeObject<List<string>>(strs[i]));
				if (item != null)
					data.Add(item);
			}

			return data;
		}
    }
}
