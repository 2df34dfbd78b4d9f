namespace Correios {
    using System.Xml.Serialization;
    
    
    #pragma warning disable 1591
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cliente.bean.master.sigep.bsb.correios.com.br/")]
    public enum acao {
        
        /// <remarks/>
        DEVOLVIDO_AO_REMETENTE,
        
        /// <remarks/>
        ENCAMINHADO_PARA_REFUGO,
        
        /// <remarks/>
        REINTEGRADO_E_DEVOLVIDO_AO_REMETENTE,
        
        /// <remarks/>
        DESBLOQUEADO,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cliente.bean.master.sigep.bsb.correios.com.br/")]
    public enum categoriaServico {
        
        /// <remarks/>
        SEM_CATEGORIA,
        
        /// <remarks/>
        PAC,
        
        /// <remarks/>
        SEDEX,
        
        /// <remarks/>
        CARTA,
        
        /// <remarks/>
        GRANDES_FORMATOS,
        
        /// <remarks/>
        REVERSO,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cliente.bean.master.sigep.bsb.correios.com.br/")]
    public enum simNao {
        
        /// <remarks/>
        S,
        
        /// <remarks/>
        N,
    }
    
    #pragma warning restore 1591
}
