<%@ WebHandler Class="DorveLia.DallaTra.WebUI.BZM.IpHandler" %>
