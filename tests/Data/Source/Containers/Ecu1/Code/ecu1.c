int ecu1;
