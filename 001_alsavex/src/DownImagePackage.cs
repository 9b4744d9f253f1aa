/*
 * Builds a PKT_CMD_GETPIC request whose FunName field carries the given image path, with no Param
 * list.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;




public class DownImagePackage : NetPackage
{
    public DownImagePackage(String imagePath)
        : base(4)
    {
        this.PacketCommand = Defines.PKT_CMD_GETPIC;

        JArray Params = new JArray();

        JsonData["FunName"] = imagePath;
    }  
}
