/*
 * Converts between .NET values and an XML text form built from <string>, <number>, <array> and
 * <object> elements, where array and object members sit inside <property id="..."> wrappers. The
 * constructor wraps one or more values into a tree of Parameter nodes, each tagged with a type and
 * a detail type. ParseToParameter builds such a tree from XML text, and Value walks a tree back
 * into XML. Array nodes hold an array of Parameter, and object nodes hold a Hashtable from id to
 * Parameter.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Collections;
using System.Windows.Forms;
namespace flashCommunication{
	 //解析和初始化参数
	public class Parameter
	{
	 private object data;
	 /// <summary>
	 /// The coarse kind: "array", "string", "int16", "int32" or "int64" from the constructor, or
	 /// the element name when parsed from XML.
	 /// </summary>
	 private string type="undefined";
	 /// <summary>
	 /// Summarises the elements' kind: "string", "number" or "object", or "array" for a parsed
	 /// body.
	 /// </summary>
	 private string detailType="undefined";
	 public object Data
	 {
	  get{return data;}
	  set{data=value;}
	 }
 	 public string DetailType
 	 {
  	  get{return detailType;}
  	  set{detailType=value;}
 	 }

	 public string Type
	 {
	  get{return type;}
	  set{type=value;}
	 }
	 /// <summary>
	 /// Returns -1 for every type other than array and string.
	 /// </summary>
	 public int Length
	 {
	  get
	  {
	   switch(type)
	   {
	    case "array" : return (data as Array).Length;
	    case "string": return (data as string).Length;
	    default:return -1;
	   }
	  }
	 }
	 /// <summary>
	 /// Lowercased runtime type names are matched as substrings. For example, "string" for a plain
	 /// String is found inside "string[]", and Double's "double" is absent, so it throws.
	 /// </summary>
	 private string types="string[],int[],int32,int16,int64,number[],array[],object[],int32[]";
	 public Parameter(params object[] Args)
	 {
	  init(Args);
	 }

	 private void init(object[] Args)
	 {
	  if(Args.Length==1)
	  {
		// Returns early, so type and detailType stay "undefined" and data stays null.
		if(Args[0] as string=="<undefined/>") return;
                string t=Args[0].GetType().Name.ToLower();
	        if(types.IndexOf(t)!=-1)
		{
		 if(t.IndexOf("[]")!=-1) 
		  type="array";
		 else
		  type=t;
		 detailType=getDetailType(t);
		}
		else
		 throw new Exception("不支持的参数格式");
     	  }
    	  else if(Args.Length>1)
     	  {
       	   // Several arguments always form an array, and parseToParameter then settles detailType.
       	   type="array";
      	  }
     	  else
     	  {
       	   type="undefined";
     	  }
     	  parseToParameter(this,Args);
     }
     /// <summary>
     /// "string" is checked before "int": "string[]" gives string, "int64" gives number, and
     /// "object[]" gives object.
     /// </summary>
     private string getDetailType(string mtype)
     {
      string t="undefined";
      if(mtype.IndexOf("string")!=-1) t="string";
      else if(mtype.IndexOf("int")!=-1) t="number";
        else  t="object";
      return t;
     }
	 private static object[] toObjectArray(Array a)
	 {
	  object[] o=new object[a.Length];
	  // Array.Copy boxes value-type elements into object slots, so the recursive constructor
	  // receives them as separate arguments.
	  Array.Copy(a,o,a.Length);
	  return o;
	 }
	 private void parseToParameter(Parameter parent,params object[] Args)
	 {
	  if(type=="array")
	  {
	   System.Collections.ArrayList arr=new System.Collections.ArrayList();
	   for(int i=0;i<Args.Length;i++)
	   {
	    string ntype=Args[i].GetType().Name.ToLower();
	    if(ntype.IndexOf("[]")!=-1)
	     arr.Add(new Parameter(toObjectArray((Array)Args[i])));
	    else
	     arr.Add(new Parameter(Args[i]));
	    // The first element sets detailType, and any later mismatch turns it into "object"
	    // permanently: ("a", 1) goes string, then object.
	    ntype=getDetailType(ntype);
	    if(detailType!="object")
	    {
	     if(detailType!="undefined")
	     {
	      if(detailType!=ntype) detailType="object";
	     }
	     else
	      detailType=ntype;
	    }
	   }
	   data=arr.ToArray();
	  }
	  else if(type!="undefined")
	   data=Args[0];
	  else
	   data=null;
	 }
	 public static Parameter ParseToParameter(string ParamString) //把字符串解析成参数类
	 {
	  try
	  {
	   MemoryStream sr=new MemoryStream(Encoding.UTF8.GetBytes(ParamString));
	   XmlDocument doc=new XmlDocument();
	   doc.XmlResolver=null;
	   doc.Load(sr);
	   Parameter body=new Parameter(new object[]{});
	   body.type=body.detailType="array";

	   // With an <arguments> wrapper, the values are the children of the first node, so nothing
	   // may precede the wrapper. Otherwise the document's root element is the single value.
	   if(ParamString.IndexOf("<arguments>")!=-1)
    	    body.data=parsetoparameter1(getXMLNODElist((doc.FirstChild.ChildNodes)));
	   else
	    body.data=parsetoparameter1(getXMLNODElist(doc.ChildNodes));
	   return body;
	  }
	  catch(Exception e)
	  {
	   throw e;
	  }
	 } 

	private static Parameter[] parsetoparameter1(ArrayList xnl) //把xml解析成参数类
	{
	 ArrayList odl=new ArrayList();
	 for(int i=0;i<xnl.Count;i++)
	 {
	  Parameter p=new Parameter(new object[]{});
	  // The element name becomes both type and detailType. A <number> therefore keeps its
	  // InnerText as a string.
	  p.type=((XmlNode)xnl[i]).Name;
	  p.detailType=((XmlNode)xnl[i]).Name;
	  if(p.type!="undefined")
	  {
	   // A node whose first child is not a property keeps its InnerText as a string; an empty
	   // <array/> gets an empty array.
	   if(((XmlNode)xnl[i]).FirstChild!=null&&((XmlNode)xnl[i]).FirstChild.Name=="property")
	   {
    	    if(p.type=="array")
    	    {
     	     // Property ids are ignored here, so element order follows document order.
     	     ArrayList al1=parsetoparameter2(((XmlNode)xnl[i]).ChildNodes);
     	     p.data=parsetoparameter1(al1);
    	    }else if(p.type=="object")
    	    {
     	     // Keys come from each property's id, and Hashtable.Add throws on a duplicate id.
     	     p.data=parsetoparameter3(((XmlNode)xnl[i]).ChildNodes);
    	    }
	   }else if(p.type=="array")
	    p.data=new Parameter[0];
	   else
	    p.data=((XmlNode)xnl[i]).InnerText;
	  }
	  odl.Add(p);
	 }
	 return (Parameter[])odl.ToArray(typeof(Parameter));
	} 
	 //遍历xml节点到list中去
	 private static ArrayList getXMLNODElist (XmlNodeList xnl)
	 {
	  ArrayList pl=new ArrayList();
	  for(int i=0;i<xnl.Count;i++)
	   pl.Add(xnl[i]);
	  return pl;
	 }

	private static ArrayList parsetoparameter2(XmlNodeList xnl) //把节点解析成arraylist
	{
	 ArrayList al=new ArrayList();
	 XmlDocument doc=new XmlDocument();
	 for(int i=0;i<xnl.Count;i++)
	  al.Add(xnl[i].FirstChild);
	 return al;
	}

	private static Hashtable parsetoparameter3(XmlNodeList xnl) //把节点解析成Hashtable
	{
	 Hashtable ht=new Hashtable();
	 foreach(XmlNode n in xnl)
	 {
	   string k=((XmlNode)n.Attributes["id"]).Value;
	   // Only the first child of each property becomes the value.
	   Parameter v=parsetoparameter1(getXMLNODElist(n.ChildNodes))[0];
	   ht.Add(k,v);
	 }
	 return ht;
	}

	 public string Value() //把参数类转换成xml
	 {
	  return parseToString();
	 }
	 public override string ToString() //重载的ToString方法
	 {
	  // An array prints as bracketed member strings, for example "[a,1]", and any other detail
	  // type falls back to the type name.
	  if(detailType=="string")
	   return data.ToString();
	  else if(detailType=="number")
	   return data.ToString();
	  else if(detailType=="array")
	   return jion((Array)data,",");
	  else
	   return base.ToString();
	 }
	 private string jion(Array a,string fg) //拼字符串数组
	 {
	  string r="[";
	  for(int i=0;i<a.Length;i++)
	   r=r+a.GetValue(i).ToString()+",";
	  // The trailing comma is removed only when there is an element, so an empty array gives "[]".
	  if(a.Length>0)
	   r=r.Remove(r.Length-1,1);
	  r+="]";
	  return r;
	 }

	 private string parseToString()
	 {
	  // Types "int16", "int32" and "int64" contain "int", so they serialise as <number>. An
	  // "undefined" type yields an empty string.
	  if(type=="string")
	   return "<string>"+System.Security.SecurityElement.Escape(data.ToString())+"</string>";
	  else if(type=="number"||type.IndexOf("int")!=-1)
	   return "<number>"+data.ToString()+"</number>";
	  else if(type=="array")
	  {
	   string r="";
	   r+="<array>";
	   Array a=data as Array;
	   for(int i=0;i<a.Length;i++)
	   {
	    // Array ids are zero-based positions, and each element must be a Parameter for the cast
	    // below.
	    r+="<property id=\""+i.ToString()+"\">";
            r+=((Parameter)a.GetValue(i)).Value();
	    r+="</property>";
	   }
	   r+="</array>";
	   return r;
	  }else if(type=="object")
	  {
	   string r="";
	   r+="<object>";
	   Hashtable ht=data as Hashtable;
	   // Hashtable enumeration order is not insertion order, so output property order can differ
	   // from input.
	   foreach(string k in ht.Keys)
	   {
	    r+="<property id=\""+k+"\">";
	    r+=((Parameter)ht[k]).Value();
	    r+="</property>";
	   }
	   r+="</object>";
	   return r;
	  }else
	   return "";
	 }
	}

}
