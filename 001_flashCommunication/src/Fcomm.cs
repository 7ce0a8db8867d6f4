/*
 * Bridges a Flash ActiveX control and the host through ExternalInterface XML. InvokeMethod builds
 * an invoke request, sends it with CallFunction and turns the reply into a Parameter. In the other
 * direction, the control's FlashCall event is parsed into a function name and its arguments, then
 * re-raised as FlashCallFun. The handler is attached in the constructor, so calls from the movie
 * are delivered as soon as an Fcomm exists for that control.
 */
using System;
using System.Security;
using System.Xml;
using AxShockwaveFlashObjects;
namespace flashCommunication{
	 //与Flash的ExternalInterface通讯：调用Flash中的函数，接收Flash调用的函数
	public class Fcomm
	{
	 public delegate void FlashCallFunHandler(string InvokeFunName,Parameter args);
	 //Flash调用了宿主的函数
	 public event FlashCallFunHandler FlashCallFun;
	 private AxShockwaveFlash flash;
	 public Fcomm(AxShockwaveFlash flash)
	 {
	  this.flash=flash;
	  this.flash.FlashCall+=new _IShockwaveFlashEvents_FlashCallEventHandler(flash_FlashCall);
	 }
	 //调用Flash中的函数 funName(args...)，返回值解析成参数类；Flash没有返回值时Data为null
	 public Parameter InvokeMethod(string funName,params object[] args)
	 {
	  // SecurityElement.Escape turns &, <, >, and both kinds of quote into entities, so a name or
	  // string argument containing them cannot break the request XML.
	  string request="<invoke name=\""+SecurityElement.Escape(funName)+"\" returntype=\"xml\"><arguments>";
	  if(args!=null)
	   for(int i=0;i<args.Length;i++)
	   {
	    if(args[i] is string)
	     request+="<string>"+SecurityElement.Escape((string)args[i])+"</string>";
	    else
	     request+=new Parameter(args[i]).Value();
	   }
	  request+="</arguments></invoke>";
	  string result=flash.CallFunction(request);
	  if(result==null||result==""||result=="<undefined/>"||result=="<null/>")
	   return new Parameter();
	  return Parameter.ParseToParameter(result);
	 }
	 //Flash的调用：<invoke name="函数名" returntype="xml"><arguments>...</arguments></invoke>
	 private void flash_FlashCall(object sender,_IShockwaveFlashEvents_FlashCallEvent e)
	 {
	  XmlDocument doc=new XmlDocument();
	  doc.XmlResolver=null;
	  doc.LoadXml(e.request);
	  string name=doc.DocumentElement.GetAttribute("name");
	  XmlNode argNode=doc.DocumentElement.SelectSingleNode("arguments");
	  Parameter args=Parameter.ParseToParameter("<arguments>"+(argNode==null?"":argNode.InnerXml)+"</arguments>");
	  if(FlashCallFun!=null)
	   FlashCallFun(name,args);
	 }
	}
}
