/*
 * Declares a layer that keeps message parsers in the MPs table under string keys and raises
 * message and error events tagged with that key. Sends are addressed to a parser by key, with
 * borders and encoding given per call or set as defaults.
 */
using System.Collections;
using System.Net.Sockets;
using System.Text;

namespace HJCommon.Communication
{
	public interface IXMLParse
	{
		Hashtable MPs{get;}
		bool BindToIMsgParse(string key,IMsgParse mp);
		void RemoveIMsgParse(string key);	
		//事件
		event MsgComingEventHandler MsgComing;
		event ErrorComingEventHandler ErrorComing;
		//发送数据 处理方法
		void SetDefaultBorder(byte beginBorder,byte endBorder);
		void SetDefaultBorder(char beginBorder,char endBorder);
		void SetDefaultEncoding(Encoding encode);
		void SendMsg(string imsgParseKey,string msgWithNoBorder,char beginBorder,char endBorder,Encoding encode);
		void SendMsg(string imsgParseKey,string msgWithNoBorder,char endChar,Encoding encode);
		void SendMsg(string imsgParseKey, string msgWithNoBorder);
		string PackToString(MsgPack mp);		
	}
}
