/*
 * Builds a fixed list of banks, each recording whether credit cards and debit cards are supported.
 * The constructor calls Add once per bank and card kind. The first call for a name creates a Card,
 * and a later call with the same name only sets the other flag, so a bank listed in both blocks
 * ends up as one entry supporting both kinds. SupportList hands out the finished list.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using mitato;
using Android.Telephony;
using System.Xml.XPath;


namespace alsavex.Pay.CIBPay
{
    public class SupportBank
    {

        /// <summary>
        /// A cardtype of 1 marks credit support and 0 marks debit, but for an existing entry any
        /// value other than 0 sets the credit flag. Names are compared exactly with ==, so spelling
        /// and spacing must match for two calls to merge into one entry.
        /// </summary>
        private void Add(string name, int cardtype)
        {
            Card c = supportList.Find(p => p.BankName == name);
            if (c == null)
            {
                bool ct = cardtype == 1 ? true : false;
                // Card's constructor takes debit before credit, hence !ct comes first: cardtype 1
                // gives debit false and credit true, and cardtype 0 gives the reverse.
                supportList.Add(new Card(name, !ct, ct));
            }
            else
            {
                if (cardtype == 0)
                    c.SupportDebit = true;
                else
                    c.SupportCredit = true;
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the list already exists when the
        /// constructor's Add calls use it.
        /// </summary>
        List<Card> supportList = new List<Card>();

        public SupportBank()
        {
            // The first block registers credit support and the second adds debit support. Tracing
            // the first name: its call with 1 creates a credit-only Card, and its later call with
            // 0 finds that Card and sets SupportDebit, leaving one entry with both flags.
            Add("工商银行", 1);
            Add("中国银行", 1);
            Add("建设银行", 1);
            Add("邮政储蓄", 1);
            Add("中信银行", 1);
            Add("光大银行", 1);
            Add("华夏银行", 1);
            Add("招商银行", 1);
            Add("兴业银行", 1);
            Add("浦发银行", 1);
            Add("平安银行", 1);
            Add("广发银行", 1);
            Add("北京银行", 1);
            Add("上海银行", 1);
            Add("民生银行", 1);
            Add("农业银行", 1);
            // From here on cardtype is 0, so names not seen in the block above get new debit-only
            // entries, appended after the existing ones.
            Add("工商银行", 0);
            Add("农业银行", 0);
            Add("中国银行", 0);
            Add("建设银行", 0);
            Add("交通银行", 0);
            Add("光大银行", 0);
            Add("民生银行", 0);
            Add("广发银行", 0);
            Add("中信银行", 0);
            Add("兴业银行", 0);
            Add("上海银行", 0);
            Add("北京银行", 0);
            Add("平安银行", 0);
            Add("浙商银行", 0);
            Add("包商银行", 0);
            Add("渤海银行", 0);
            Add("沧州银行", 0);
            Add("长安银行", 0);
            Add("常熟农商银行", 0);
            Add("承德银行", 0);
            Add("德阳银行", 0);
            Add("东莞农村商业银行", 0);
            Add("鄂尔多斯银行", 0);
            Add("福建海峡银行", 0);
            Add("富滇银行", 0);
            Add("赣州银行", 0);
            Add("广东省农村信用社", 0);
            Add("广西北部湾银行", 0);
            Add("广西农村信用社联合社", 0);
            Add("广州银行", 0);
            Add("桂林银行", 0);
            Add("哈尔滨银行", 0);
            Add("海南省农村信用社", 0);
            Add("邯郸银行", 0);
            Add("河北银行", 0);
            Add("湖北农信", 0);
            Add("湖北银行", 0);
            Add("葫芦岛银行", 0);
            Add("徽商银行", 0);
            Add("吉林省农村信用合作社", 0);
            Add("吉林银行", 0);
            Add("江苏省农村信用社联合社", 0);
            Add("江苏银行", 0);
            Add("江阴农村商业银行", 0);
            Add("晋城银行", 0);
            Add("九江银行", 0);
            Add("昆仑银行", 0);
            Add("昆山农村商业银行", 0);
            Add("莱商银行", 0);
            Add("兰州银行", 0);
            Add("柳州银行", 0);
            Add("龙江银行", 0);
            Add("漯河商行", 0);
            Add("内蒙古银行", 0);
            Add("南昌银行", 0);
            Add("南充商行", 0);
            Add("南京银行", 0);
            Add("宁夏黄河农村商业银行", 0);
            Add("攀枝花商行", 0);
            Add("齐鲁商行", 0);
            Add("齐商银行", 0);
            Add("青岛银行", 0);
            Add("青海银行", 0);
            Add("山东农信", 0);
            Add("商丘市商业银行 ", 0);
            Add("上海农商行", 0);
            Add("上饶银行", 0);
            Add("绍兴银行", 0);
            Add("深圳福田银座村镇银行", 0);
            Add("深圳农村商业银行", 0);
            Add("顺德农商银行", 0);
            Add("四川省农村信用合作社", 0);
            Add("苏州银行", 0);
            Add("台州市商业银行", 0);
            Add("太仓农村商业银行", 0);
            Add("泰安市商业银行", 0);
            Add("威海市商业银行", 0);
            Add("潍坊银行", 0);
            Add("温州银行", 0);
            Add("吴江农村商业银行", 0);
            Add("厦门银行", 0);
            Add("新疆乌鲁木齐市商业银行", 0);
            Add("邢台银行", 0);
            Add("鄞州银行", 0);
            Add("营口银行", 0);
            Add("云南省农村信用联社", 0);
            Add("张家港农村商业银行", 0);
            Add("张家口市商业银行", 0);
            Add("浙江稠州商业银行", 0);
            Add("浙江民泰商业银行", 0);
            Add("郑州银行", 0);
            Add("重庆农村商业银行", 0);
        }

        public List<Card> SupportList
        {
            // Returns the live list rather than a copy, so any change a caller makes alters this
            // instance's data.
            get { return supportList; }
        }

        public class Card : Java.Lang.Object
        {
            public String BankName { get; set; }
            public bool SupportCredit { get; set; }
            public bool SupportDebit { get; set; }
            /// <summary>
            /// Parameter order is name, debit, credit, which differs from the order in which the
            /// properties are declared.
            /// </summary>
            public Card(String b, bool s1, bool s2) { BankName = b; SupportDebit = s1; SupportCredit = s2; }
        }
    }
}
