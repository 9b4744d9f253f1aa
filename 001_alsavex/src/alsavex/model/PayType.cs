/*
 * Defines the fixed set of payment methods, each with a numeric ID, display name and drawable.
 * They are built once into a static list on the first GetList call and shared after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android;
using alsavex;

namespace alsavex.model
{
    /// <summary>
    /// 支付类型
    /// </summary>
    public class PayType
    {
        /// <summary>
        /// Created lazily by GetList; every later call returns this same list object, so a change
        /// made by one caller is seen by all.
        /// </summary>
        static List<PayType> list;
        public int ID { get; set; }
        public String Name { get; set; }
        public int Image { get; set; }

        public PayType(int id, String name, int image)
        {
            ID = id;
            Name = name;
            Image = image;
        }

        /// <summary>
        /// Returns Name, so anything that displays the object through ToString shows the payment
        /// name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// 列表
        /// </summary>
        /// <returns></returns>
        public static List<PayType> GetList()
        {
            if (list == null)
            {
                list = new List<PayType>();
                list.Add(new PayType(0, "支付宝支付", Resource.Drawable.img_pay_alipay2));
                list.Add(new PayType(1, "银联支付", Resource.Drawable.img_pay_union));
                list.Add(new PayType(2, "微信支付", Resource.Drawable.img_pay_weixin));
                list.Add(new PayType(3, "对公转账", Resource.Drawable.pay_account));
                list.Add(new PayType(4, "银行卡快捷支付", Resource.Drawable.img_pay_quick));
            }
            return list;
        }

        /// <summary>
        /// 获得实例
        /// </summary>
        public static PayType Get(int id)
        {
            // IDs 0 to 4 match the entries above; any other ID returns null.
            return GetList().Where(p => p.ID == id).FirstOrDefault();
        }

    }
}
