<?xml version="1.0" encoding="utf-8"?>
<!-- Takes one part of an .edmx (StorageModels, ConceptualModels or Mappings): the .ssdl, .csdl or .msl EF reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:edmx="http://schemas.microsoft.com/ado/2009/11/edmx">
  <xsl:param name="part" />
  <xsl:template match="/">
    <xsl:copy-of select="/edmx:Edmx/edmx:Runtime/*[local-name() = $part]/*" />
  </xsl:template>
</xsl:stylesheet>
