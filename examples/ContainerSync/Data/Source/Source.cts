<?xml version="1.0" encoding="utf-8"?>
<ContainerSet xsi:schemaLocation="http://www.tornetec.de/ContainerSet/1.0.0 ContainerSet.V100.xsd" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns="http://www.tornetec.de/ContainerSet/1.0.0">
  <Owner>SystemDesk</Owner>
  <Container Uuid="6c1d0a52-0d2f-4c34-9d9c-1f6f3d2a0001">
    <CatalogFile>Containers/Ecu1/Ecu1.ctlg</CatalogFile>
    <AssociatedElement Uuid="a0000000-0000-0000-0000-000000000001">
      <Path>/Ecus/Ecu1</Path>
      <Tool>SystemDesk</Tool>
    </AssociatedElement>
  </Container>
  <Container Uuid="6c1d0a52-0d2f-4c34-9d9c-1f6f3d2a0002">
    <CatalogFile>Containers/Ecu2/Ecu2.ctlg</CatalogFile>
  </Container>
</ContainerSet>