/*
 * Holds the account, bind and init data that the adapter passes through Apollo. The bind and init
 * types serialize with Apollo's buffer writer and reader, and each reads its fields back in the
 * order it writes them.
 */
using Apollo;
using System.Collections.Generic;
using Tencent.iMSDK;

namespace iMSDKAdapter {

    //账户类
    public class IMSDKAccountInfo : ApolloAccountInfo {
        public string UserName;      //昵称
        public string UserBirthday;  //生日
        public int UserSex;         //性别
        public string UserPortrait;  //头像
        public List<string> PermissionList;  //权限列表
        public string ExtraJson;     //附加信息

        /// <summary>
        /// Starts PermissionList empty so callers can add to it without a null check.
        /// </summary>
        public IMSDKAccountInfo() {
            PermissionList = new List<string>();
        }
    }

    public class IMSDKAccountBindInfo : ApolloBufferBase {
        public ApolloPlatform Platform;     //渠道
        /// <summary>
        /// Defaults to empty, so a bind created without setting ExtraInfo writes an empty string
        /// rather than null.
        /// </summary>
        public string ExtraInfo = string.Empty;//附加数据
         
        public override void WriteTo(ApolloBufferWriter writer) {
            writer.Write(Platform);
            writer.Write(ExtraInfo);
        }

        /// <summary>
        /// Reads in the same order WriteTo writes, Platform then ExtraInfo. Changing one order
        /// without the other misaligns the buffer.
        /// </summary>
        public override void ReadFrom(ApolloBufferReader reader) {
            reader.Read(ref Platform);
            reader.Read(ref ExtraInfo);
        }
    }

    public class IMSDKAccountInitInfo : ApolloInitInfo {
        public List<string> PermissionList;  //权限

        public IMSDKAccountInitInfo() {
            PermissionList = new List<string>();
        }

        /// <summary>
        /// Writes only PermissionList, and ReadFrom restores only it.
        /// </summary>
        public override void WriteTo(ApolloBufferWriter writer) {
            writer.Write(PermissionList);
        }

        public override void ReadFrom(ApolloBufferReader reader) {
            reader.Read(ref PermissionList);
        }
    }
}
