/*
 * Holds one order's header values as a mutable object. Each public property reads and writes its
 * own backing field with no checks or conversion. String fields start as empty strings, so an
 * unassigned text property reads as "" rather than null. Numbers start at zero and the two
 * timestamps at default(DateTime).
 */
using System;
using Newtonsoft.Json;
using Android.Util;

public class Order
{
	/// <summary>
	/// id exposes _id without a setter, so code outside the class cannot change it.
	/// </summary>
	private int _id;
	private int _userid;
	private int _ordersource;
	private string _ordercode = "";
	/// <summary>
	/// The three money fields are decimal, so amounts such as 0.1 are held exactly rather than as
	/// binary fractions.
	/// </summary>
	private decimal _countmoney;
	private decimal _couponmoney;
	private decimal _paymoney;
	private int _addressid;
	private int _paytype;
	private int _express_shopid;
	private int _express_type;
	private string _express_date = "";
	private string _express_time = "";
	private int _invoice_use;
	private int _invoice_type;
	private int _invoice_title_type;
	private string _invoice_title = "";
	private int _invoice_send_type;
	private string _invoice_express_contact = "";
	private string _invoice_express_tel = "";
	private string _invoice_express_address = "";
	private string _invoice_express_mobile = "";
	private string _invoice_express_email = "";
	private DateTime _createtime;
	private DateTime _updatetime;
	private int _orderstatus;
	private int _deleteflag;
	public int id
	{
		get
		{
			return this._id;
		}
	}          
	public int userID
	{
		get
		{
			return this._userid;
		}
		set
		{
			this._userid = value;
		}
	}          
	public int orderSource
	{
		get
		{
			return this._ordersource;
		}
		set
		{
			this._ordersource = value;
		}
	}          
	/// <summary>
	/// Setting null replaces the "" default, so readers cannot count on a non-null orderCode once
	/// it has been assigned.
	/// </summary>
	public string orderCode
	{
		get
		{
			return this._ordercode;
		}
		set
		{
			this._ordercode = value;
		}
	}          
	/// <summary>
	/// No relation among countMoney, couponMoney and payMoney is enforced; each setter stores its
	/// value on its own.
	/// </summary>
	public decimal countMoney
	{
		get
		{
			return this._countmoney;
		}
		set
		{
			this._countmoney = value;
		}
	}          
	public decimal couponMoney
	{
		get
		{
			return this._couponmoney;
		}
		set
		{
			this._couponmoney = value;
		}
	}          
	public decimal payMoney
	{
		get
		{
			return this._paymoney;
		}
		set
		{
			this._paymoney = value;
		}
	}          
	public int addressID
	{
		get
		{
			return this._addressid;
		}
		set
		{
			this._addressid = value;
		}
	}          
	public int payType
	{
		get
		{
			return this._paytype;
		}
		set
		{
			this._paytype = value;
		}
	}          
	public int express_shopID
	{
		get
		{
			return this._express_shopid;
		}
		set
		{
			this._express_shopid = value;
		}
	}          
	public int express_type
	{
		get
		{
			return this._express_type;
		}
		set
		{
			this._express_type = value;
		}
	}          
	/// <summary>
	/// express_date and express_time are kept as strings rather than DateTime, so nothing is parsed
	/// or format-checked on assignment.
	/// </summary>
	public string express_date
	{
		get
		{
			return this._express_date;
		}
		set
		{
			this._express_date = value;
		}
	}          
	public string express_time
	{
		get
		{
			return this._express_time;
		}
		set
		{
			this._express_time = value;
		}
	}          
	/// <summary>
	/// The invoice fields are stored independently; nothing here requires a title or contact
	/// details when invoice_use is set.
	/// </summary>
	public int invoice_use
	{
		get
		{
			return this._invoice_use;
		}
		set
		{
			this._invoice_use = value;
		}
	}          
	public int invoice_type
	{
		get
		{
			return this._invoice_type;
		}
		set
		{
			this._invoice_type = value;
		}
	}          
	public int invoice_title_type
	{
		get
		{
			return this._invoice_title_type;
		}
		set
		{
			this._invoice_title_type = value;
		}
	}          
	public string invoice_title
	{
		get
		{
			return this._invoice_title;
		}
		set
		{
			this._invoice_title = value;
		}
	}          
	public int invoice_send_type
	{
		get
		{
			return this._invoice_send_type;
		}
		set
		{
			this._invoice_send_type = value;
		}
	}          
	public string invoice_express_contact
	{
		get
		{
			return this._invoice_express_contact;
		}
		set
		{
			this._invoice_express_contact = value;
		}
	}          
	public string invoice_express_tel
	{
		get
		{
			return this._invoice_express_tel;
		}
		set
		{
			this._invoice_express_tel = value;
		}
	}          
	public string invoice_express_address
	{
		get
		{
			return this._invoice_express_address;
		}
		set
		{
			this._invoice_express_address = value;
		}
	}          
	public string invoice_express_mobile
	{
		get
		{
			return this._invoice_express_mobile;
		}
		set
		{
			this._invoice_express_mobile = value;
		}
	}          
	public string invoice_express_email
	{
		get
		{
			return this._invoice_express_email;
		}
		set
		{
			this._invoice_express_email = value;
		}
	}          
	/// <summary>
	/// createTime and updateTime are plain DateTime values with no time zone handling here; their
	/// Kind is whatever the assigning code supplies.
	/// </summary>
	public DateTime createTime
	{
		get
		{
			return this._createtime;
		}
		set
		{
			this._createtime = value;
		}
	}          
	public DateTime updateTime
	{
		get
		{
			return this._updatetime;
		}
		set
		{
			this._updatetime = value;
		}
	}          
	/// <summary>
	/// orderStatus and deleteFlag are raw ints; this class attaches no meaning to their values.
	/// </summary>
	public int orderStatus
	{
		get
		{
			return this._orderstatus;
		}
		set
		{
			this._orderstatus = value;
		}
	}          
	public int deleteFlag
	{
		get
		{
			return this._deleteflag;
		}
		set
		{
			this._deleteflag = value;
		}
	}     
}
